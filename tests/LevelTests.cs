/*
 * Drives pieces of the loaded main scene through the test world: walls that only a boosted ball or
 * a boulder breaks, a timed crusher, a door and a switch worked by trigger messages, a swinging
 * platform that carries riders, cutscenes, a one-time hint, a no-recall zone, the saved final
 * number, and helpers for audio fades, curve crossings, sweep times and child cleanup. Each test
 * starts from World.Load with a fresh save and reloads with keepSave to check what persists.
 * Callbacks are sent by name through SendMessage, and the frame counts asserted agree with steps
 * of 1/60 s.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void BoostedBallBreaksWallAndSceneKeepsItBroken() {
		World.Load();
		// C boosts the ball, so the wall's stay callback hides the wall, plays the break sound and
		// saves the broken flag; the reload that keeps the save must then leave the wall hidden.
		World.Press( KeyCode.C );
		MainScene.wall.SendMessage( "OnTriggerStay2D", World.Ball );
		Assert.False( MainScene.wall.activeSelf );
		Assert.True( AudioMgr.Instance.source.isPlaying );
		Assert.True( SaveMgr.Instance.GetBool( "wall_1_broken_state", false ) );
		World.Load( keepSave: true );
		Assert.False( MainScene.wall.activeSelf );
	}

	[Fact]
	public void WallStandsWithoutBoostOrAfterOneSecond() {
		World.Load();
		// Contact without a boost leaves the wall standing.
		MainScene.wall.SendMessage( "OnTriggerStay2D", World.Ball );
		Assert.True( MainScene.wall.activeSelf );
		World.Press( KeyCode.C );
		// 62 frames is just past one second at 1/60 s, so the boost has run out by the second
		// contact: the wall stands and no sound plays.
		World.Frames( 62 );
		MainScene.wall.SendMessage( "OnTriggerStay2D", World.Ball );
		Assert.True( MainScene.wall.activeSelf );
		Assert.False( AudioMgr.Instance.source.isPlaying );
	}

	[Fact]
	public void BoostSceneWallBreaksOnlyForBoulder() {
		World.Load();
		GameObject wall = World.Piece( "scene_wall" );
		wall.AddComponent<BoxCollider2D>();
		wall.AddComponent<BoostSceneWall>();
		// One frame lets the new components start before any message arrives.
		World.Frames( 1 );
		// A collider named rock leaves the wall standing, while one named boulder breaks it; the
		// saved key is the wall's name, scene_wall, followed by _broken_state.
		wall.SendMessage( "OnTriggerEnter2D", World.Body( "rock" ) );
		Assert.True( wall.activeSelf );
		wall.SendMessage( "OnTriggerStay2D", World.Body( "boulder" ) );
		Assert.False( wall.activeSelf );
		Assert.True( AudioMgr.Instance.source.isPlaying );
		Assert.True( SaveMgr.Instance.GetBool( "scene_wall_broken_state", false ) );
	}

	[Fact]
	public void CrusherFallsCrushesRisesAndRepeats() {
		World.Load();
		GameObject go = World.Piece( "crusher", 0, 5 );
		Crusher crusher = go.AddComponent<Crusher>();
		crusher.crushSfx = go.AddComponent<AudioSource>();
		crusher.retractSfx = World.Piece( "retract" ).AddComponent<AudioSource>();
		crusher.speed = 6;
		crusher.range = 2;
		crusher.pause = 0.5f;
		// At 1/60 s a frame the 0.5 s pause lasts 30 frames, so after 20 it has not moved; by
		// frame 45 it has fallen 15 frames at 6 units/s, 1.5 units, to y 3.5; by frame 55 the
		// range of 2 stops it at 3, with the crush sound on and descending cleared.
		World.Frames( 20 );
		Assert.Equal( 5, go.transform.position.y );
		World.Frames( 25 );
		Assert.InRange( go.transform.position.y, 3.01f, 4.99f );
		Assert.False( crusher.crushSfx.isPlaying );
		World.Frames( 10 );
		Assert.Equal( 3, go.transform.position.y, 3 );
		Assert.True( crusher.crushSfx.isPlaying );
		Assert.False( crusher.descending );
		// 40 frames later it has paused for 30 and risen for 10, to about y 4, with the retract
		// sound on; 20 more frames bring it to 5, silent and set to descend; another 40 pass the
		// top pause and take it below 5.
		World.Frames( 40 );
		Assert.True( crusher.retractSfx.isPlaying );
		Assert.InRange( go.transform.position.y, 3.01f, 4.99f );
		World.Frames( 20 );
		Assert.Equal( 5, go.transform.position.y );
		Assert.False( crusher.retractSfx.isPlaying );
		Assert.True( crusher.descending );
		World.Frames( 40 );
		Assert.True( go.transform.position.y < 5 );
	}

	[Fact]
	public void DoorOpensClosesAndAnimationEventsMoveItsCollider() {
		World.Load();
		GameObject door = World.Piece( "door" );
		Animator anim = door.AddComponent<Animator>();
		Collider2D col = door.AddComponent<BoxCollider2D>();
		door.AddComponent<Door>();
		GameObject trigger = World.Piece( "door_trigger" );
		trigger.AddComponent<DoorTrigger>().door = door.GetComponent<Door>();
		World.Frames( 1 );
		// The brain entering sets AnimState 1 and leaving sets 2; no clip runs here, so the
		// animation events are sent by hand to check that they switch the collider off and on.
		trigger.SendMessage( "OnTriggerEnter2D", World.Brain );
		Assert.Equal( 1, anim.GetInteger( "AnimState" ) );
		door.SendMessage( "OnDoorOpening" );
		door.SendMessage( "DisableDoorCollider" );
		Assert.False( col.enabled );
		trigger.SendMessage( "OnTriggerExit2D", World.Brain );
		Assert.Equal( 2, anim.GetInteger( "AnimState" ) );
		door.SendMessage( "EnableDoorCollider" );
		Assert.True( col.enabled );
	}

	[Fact]
	public void SwitchAnimatesAndPlatformSwingsCarryingRiders() {
		World.Load();
		GameObject sw = World.Piece( "switch" );
		Animator anim = sw.AddComponent<Animator>();
		sw.AddComponent<Switch>();
		GameObject go = World.Piece( "platform", 1, 1 );
		go.AddComponent<BoxCollider2D>();
		MovingPlatform platform = go.AddComponent<MovingPlatform>();
		platform.target = new Vector2( 4, 0 );
		platform.period = Mathf.PI;
		World.Frames( 1 );
		// The switch uses the same AnimState values: 1 on enter, 2 on exit.
		sw.SendMessage( "OnTriggerEnter2D", World.Ball );
		Assert.Equal( 1, anim.GetInteger( "AnimState" ) );
		sw.SendMessage( "OnTriggerExit2D", World.Ball );
		Assert.Equal( 2, anim.GetInteger( "AnimState" ) );

		GameObject rider = World.Body( "rider" ).gameObject;
		rider.AddComponent<Rigidbody2D>();
		float boarded = go.transform.position.x;
		// The rider starts at x 0 and has a Rigidbody2D, so after boarding it should move by
		// exactly the platform's displacement; the ground contact, from a body without one, is
		// sent first.
		go.SendMessage( "OnCollisionEnter2D", new Collision2D { gameObject = World.Body( "ground" ).gameObject } );
		go.SendMessage( "OnCollisionEnter2D", new Collision2D { gameObject = rider } );
		// Starting at x 1 with target offset (4, 0) and period π, the platform is at x 5 after 30
		// frames and back at 1 after 60 more.
		World.Frames( 30 );
		Assert.Equal( 5, go.transform.position.x, 2 );
		Assert.Equal( go.transform.position.x - boarded, rider.transform.position.x, 3 );
		World.Frames( 60 );
		Assert.Equal( 1, go.transform.position.x, 2 );
		go.SendMessage( "OnCollisionExit2D", new Collision2D { gameObject = rider } );
		// Once the rider has left and the platform is released, the platform holds still; pressing
		// again resumes the swing, and the departed rider stays where it was left.
		platform.SendRelease();
		Vector3 stopped = go.transform.position, left = rider.transform.position;
		World.Frames( 15 );
		Assert.Equal( stopped, go.transform.position );
		platform.SendPress();
		World.Frames( 15 );
		Assert.True( go.transform.position.x > stopped.x + 0.5f );
		Assert.Equal( left, rider.transform.position );
	}

	[Fact]
	public void CutsceneGlidesCameraThenAnimatesIt() {
		World.Load();
		GameObject go = World.Piece( "cutscene" );
		CutsceneTrigger cutscene = go.AddComponent<CutsceneTrigger>();
		cutscene.anim = go.AddComponent<Animator>();
		cutscene.animController = new RuntimeAnimatorController();
		cutscene.camStart = World.Piece( "cam_start", 6, 0 ).transform;
		World.Frames( 1 );
		// The cutscene animator stays at speed 0 until the ball enters.
		Assert.Equal( 0, cutscene.anim.speed );
		go.SendMessage( "OnTriggerEnter2D", World.Ball );
		// The camera glides toward camStart at x 6: after 55 frames it lies between 5 and 5.9 and
		// has no parent; after 65 it sits at 6 under a new object named cutscene_object, whose
		// Animator runs the given controller.
		World.Frames( 55 );
		Assert.InRange( Camera.main.transform.position.x, 5, 5.9f );
		Assert.Null( Camera.main.transform.parent );
		World.Frames( 10 );
		Assert.Equal( 6, Camera.main.transform.position.x, 3 );
		Transform parent = Camera.main.transform.parent;
		Assert.Equal( "cutscene_object", parent.name );
		Assert.Same( cutscene.animController, parent.GetComponent<Animator>().runtimeAnimatorController );
	}

	[Fact]
	public void CutsceneWithPrefabInstantiatesIt() {
		World.Load();
		GameObject go = World.Piece( "cutscene" );
		CutsceneTrigger cutscene = go.AddComponent<CutsceneTrigger>();
		cutscene.anim = go.AddComponent<Animator>();
		cutscene.cutscenePrefab = World.Piece( "intro" );
		World.Frames( 1 );
		// No collider is passed here; with a prefab set, the trigger spawns a clone of it, leaves
		// the camera unparented and runs the animator at speed 1.
		go.SendMessage( "OnTriggerEnter2D" );
		Assert.Contains( Host.objects, o => o.name == "intro(Clone)" );
		Assert.Null( Camera.main.transform.parent );
		Assert.Equal( 1, cutscene.anim.speed );
	}

	[Fact]
	public void MessageShowsForBrainOrCarriedBallOnce() {
		World.Load();
		// Neither an independent ball nor a body tagged Crate shows the hint; the brain does.
		Ball.Instance.independent = true;
		MainScene.message.SendMessage( "OnTriggerEnter2D", World.Ball );
		Assert.False( HUDMgr.Instance.messageText.enabled );
		MainScene.message.SendMessage( "OnTriggerEnter2D", World.Body( "crate", "Crate" ) );
		Assert.False( HUDMgr.Instance.messageText.enabled );
		MainScene.message.SendMessage( "OnTriggerEnter2D", World.Brain );
		Assert.Equal( "Press C to boost through cracked walls", HUDMgr.Instance.messageText.text );
		// The hint is fading by frame 125 and hidden 60 frames later.
		World.Frames( 125 );
		Assert.True( HUDMgr.Instance.messageText.color.a < 1 );
		World.Frames( 60 );
		Assert.False( HUDMgr.Instance.messageText.enabled );
		Ball.Instance.independent = false;
		// After it has shown once, the hint stays off for a carried ball and, after a reload that
		// keeps the save, for the brain as well.
		MainScene.message.SendMessage( "OnTriggerEnter2D", World.Ball );
		Assert.False( HUDMgr.Instance.messageText.enabled );
		World.Load( keepSave: true );
		MainScene.message.SendMessage( "OnTriggerEnter2D", World.Brain );
		Assert.False( HUDMgr.Instance.messageText.enabled );
	}

	[Fact]
	public void NoRecallBlocksOnlyTheBrainWhileInside() {
		World.Load();
		GameObject zone = World.Piece( "no_recall" );
		zone.AddComponent<NoRecall>();
		// Only the brain's enter and exit change canRecall; the ball's leave it alone.
		zone.SendMessage( "OnTriggerEnter2D", World.Ball );
		Assert.True( Brain.Instance.canRecall );
		zone.SendMessage( "OnTriggerEnter2D", World.Brain );
		Assert.False( Brain.Instance.canRecall );
		// Setting canRecall back to true while inside is undone by the next stay callback; only
		// the brain's exit restores it.
		Brain.Instance.SetCanRecall( true );
		zone.SendMessage( "OnTriggerStay2D", World.Brain );
		Assert.False( Brain.Instance.canRecall );
		zone.SendMessage( "OnTriggerExit2D", World.Ball );
		Assert.False( Brain.Instance.canRecall );
		zone.SendMessage( "OnTriggerExit2D", World.Brain );
		Assert.True( Brain.Instance.canRecall );
	}

	[Fact]
	public void FinalNumberIsKeptAndGivesConfiguredDigits() {
		World.Load();
		// The first load picks a number from 0 to 99999 and stores it under FinalNumber, and later
		// loads that keep the save read the same number back.
		int number = FinalNumber.Instance.getFullNumber();
		Assert.InRange( number, 0, 99999 );
		Assert.Equal( number, SaveMgr.Instance.GetInt( "FinalNumber", -1 ) );
		World.Load( keepSave: true );
		Assert.Equal( number, FinalNumber.Instance.getFullNumber() );
		// With 12345 stored, index 1 gives 4 and the three NPC types give 1, 5 and 3; a type value
		// with no digit gives 0.
		SaveMgr.Instance.SetInt( "FinalNumber", 12345 );
		World.Load( keepSave: true );
		Assert.Equal( 4, FinalNumber.Instance.getDigit( 1 ) );
		Assert.Equal( 1, FinalNumber.Instance.getDigit( NPCType.kBurrower ) );
		Assert.Equal( 5, FinalNumber.Instance.getDigit( NPCType.kSlug ) );
		Assert.Equal( 3, FinalNumber.Instance.getDigit( NPCType.kNester ) );
		Assert.Equal( 0, FinalNumber.Instance.getDigit( (NPCType)9 ) );
	}

	[Fact]
	public void FadeAudioSourceReachesEndAndStallsWhilePaused() {
		World.Load();
		AudioSource source = World.Piece( "music" ).AddComponent<AudioSource>();
		// The fade goes from the source's starting volume to 0 over 1 s, so 30 frames land
		// halfway; at timeScale 0 it makes no progress, and 32 more frames at normal speed finish
		// it.
		Ball.Instance.StartCoroutine( Utl.FadeAudioSource( source, 0, 1 ) );
		World.Frames( 30 );
		Assert.Equal( 0.5f, source.volume, 1 );
		Time.timeScale = 0;
		World.Frames( 30 );
		Assert.Equal( 0.5f, source.volume, 1 );
		Time.timeScale = 1;
		World.Frames( 32 );
		Assert.Equal( 0, source.volume );
	}

	[Fact]
	public void BezierLineIntersectGivesInteriorCrossings() {
		// This curve has x(t) = 9t² − 6t³ and y(t) = 3t(1 − t), so t = 0.5 gives the point (1.5,
		// 0.75): the vertical segment from y −1 to 2 crosses it once and the one from y 2 to 3
		// misses it.
		Vector2 a = new Vector2( 0, 0 ), b = new Vector2( 0, 1 ), c = new Vector2( 3, 1 ), d = new Vector2( 3, 0 );
		List<float> hits = Utl.BezierLineIntersect( a, b, c, d, new Vector2( 1.5f, -1 ), new Vector2( 1.5f, 2 ) );
		Assert.Equal( 0.5f, Assert.Single( hits ), 3 );
		Assert.Empty( Utl.BezierLineIntersect( a, b, c, d, new Vector2( 1.5f, 2 ), new Vector2( 1.5f, 3 ) ) );
		// evenly spaced on a line: no cubic term
		hits = Utl.BezierLineIntersect( a, new Vector2( 1, 0 ), new Vector2( 2, 0 ), d, new Vector2( 1.5f, -1 ), new Vector2( 1.5f, 2 ) );
		Assert.Equal( 0.5f, Assert.Single( hits ), 3 );
	}

	[Fact]
	public void CollisionTimeIsFirstStepMeetingMaskOrMaxTime() {
		World.Load();
		Collider2D box = World.Body( "target" );
		box.transform.position = new Vector3( 2, 0 );
		box.gameObject.layer = 8;
		// The box sits at x 2 on layer 8; a sweep from the origin at speed 1 meets it at time 1.5
		// when the mask holds bit 8, while a mask holding only bit 9 finds nothing and returns the
		// maximum time of 5.
		Assert.Equal( 1.5f, Utl.DetermineCollisionTime( Vector2.zero, new Vector2( 1, 0 ), 0, 5, 0.25f, 0.1f, 1 << 8 ), 3 );
		Assert.Equal( 5, Utl.DetermineCollisionTime( Vector2.zero, new Vector2( 1, 0 ), 0, 5, 0.25f, 0.1f, 1 << 9 ) );
	}

	[Fact]
	public void IsPlayerAndDestroyAllChildren() {
		World.Load();
		// The brain counts as the player, and the ball counts only until it becomes independent.
		Assert.True( Utl.IsPlayer( Brain.Instance.gameObject ) );
		Assert.True( Utl.IsPlayer( Ball.Instance.gameObject ) );
		Ball.Instance.independent = true;
		Assert.False( Utl.IsPlayer( Ball.Instance.gameObject ) );
		Transform parent = World.Piece( "parent" ).transform;
		for( int i = 0; i < 3; i++ ) World.Piece( "child" ).transform.SetParent( parent );
		// Children are removed at the end of the frame, so all three remain until one more frame
		// runs.
		Utl.DestroyAllChildren( parent );
		Assert.Equal( 3, parent.childCount );
		World.Frames( 1 );
		Assert.Equal( 0, parent.childCount );
	}
}
