/*
 * Runs the scripted play through to its quit; Main returns 0 and the wall is left standing.
 */
using Xunit;

public class StartTests {
	[Fact]
	public void ScriptedPlayRunsToQuit() {
		Assert.Equal( 0, Program.Main() );
		Assert.True( MainScene.wall.activeSelf );
	}
}
