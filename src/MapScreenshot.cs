/*
 * Renders the camera into the render texture and saves the image as NewMap.png in the persistent
 * data folder, run from the component's context menu.
 */
using UnityEngine;
using System.IO;

public class MapScreenshot : MonoBehaviour {
	public RenderTexture texture;
	public Camera renderCamera;

	[ContextMenu("Save Map")]
	public void SaveTexture() {
		renderCamera.Render();
		Texture2D copyTexture = new Texture2D( texture.width, texture.height );
		RenderTexture currentActiveRT = RenderTexture.active;
		// ReadPixels copies from the active render texture, so texture is active only for the read
		// and the previous one is put back afterwards.
		RenderTexture.active = texture;
		copyTexture.ReadPixels( new Rect( 0, 0, texture.width, texture.height ), 0, 0 );
		RenderTexture.active = currentActiveRT;

		File.WriteAllBytes( Application.persistentDataPath + "/NewMap.png", copyTexture.EncodeToPNG() );
	}
}
