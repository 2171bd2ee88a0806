// stand-in for the Unity engine's services, physics queries, media and assets; the host sets the
// keys, the frame time and the contacts
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Debug {
		public static void Log( object message ) { Console.WriteLine( message ); }
	}

	public enum KeyCode { None, Space, Escape, LeftShift, LeftArrow, RightArrow, UpArrow, DownArrow, A, C, D, O, S, T, V, W, X, Y, Z }

	public static class Input {
		public static bool GetKey( KeyCode key ) { return Host.keys.Contains( key ); }
	}

	public static class Application {
		public static string persistentDataPath = Path.Combine( Path.GetTempPath(), "game" );
		public static event Action quitting;
		/// <summary>
		/// Only raises quitting and the process runs on, unlike a Unity player, which shuts down.
		/// </summary>
		public static void Quit() {
			if( quitting != null ) quitting();
		}
	}

	// reads the Resources folder shipped beside the build
	public static class Resources {
		/// <summary>
		/// Finds only .xml text and .png sprites, and the Sprite holds no image. Unity also reads
		/// .txt, .json and other text files and decodes the picture.
		/// </summary>
		public static T Load<T>( string path ) where T : Object {
			string file = Path.Combine( AppContext.BaseDirectory, "Resources", path );
			Object asset = null;
			if( typeof( T ) == typeof( TextAsset ) && File.Exists( file + ".xml" ) ) asset = new TextAsset( File.ReadAllText( file + ".xml" ) );
			if( typeof( T ) == typeof( Sprite ) && File.Exists( file + ".png" ) ) asset = new Sprite();
			if( asset != null ) asset.name = Path.GetFileName( path );
			return asset as T;
		}

		public static void UnloadAsset( Object asset ) { asset.destroyed = true; }
	}

	[AttributeUsage( AttributeTargets.Method )]
	public class ContextMenuAttribute : Attribute {
		public ContextMenuAttribute( string itemName ) { }
	}

	[AttributeUsage( AttributeTargets.Field )]
	public class SpaceAttribute : Attribute {
		public SpaceAttribute( float height ) { }
	}

	[AttributeUsage( AttributeTargets.Field )]
	public class SerializeField : Attribute { }

	public static class Physics2D {
		// the first active box whose layer is in the mask and that meets the circle
		public static Collider2D OverlapCircle( Vector2 point, float radius, int layerMask ) {
			// Only enabled BoxCollider2D shapes count, tested as unrotated boxes. Unity tests
			// every 2D collider shape.
			foreach( GameObject go in Host.objects ) {
				if( !go.activeInHierarchy || ( layerMask & ( 1 << go.layer ) ) == 0 ) continue;
				foreach( Component c in go.components ) {
					BoxCollider2D box = c as BoxCollider2D;
					if( box == null || !box.enabled ) continue;
					Bounds b = box.bounds;
					float dx = Math.Max( Math.Abs( point.x - b.center.x ) - b.size.x / 2, 0 );
					float dy = Math.Max( Math.Abs( point.y - b.center.y ) - b.size.y / 2, 0 );
					if( dx * dx + dy * dy <= radius * radius ) return box;
				}
			}
			return null;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		public virtual Bounds bounds { get { return new Bounds( transform.position + (Vector3)offset, Vector3.zero ); } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
		public override Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				// The offset is not scaled by the transform, unlike Unity.
				return new Bounds( transform.position + (Vector3)offset, new Vector3( Math.Abs( size.x * s.x ), Math.Abs( size.y * s.y ) ) );
			}
		}
	}

	public class Rigidbody2D : Component { }

	public class Collision2D {
		public GameObject gameObject;
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour {
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		[NonSerialized] private Dictionary<string, int> ints;

		public void SetInteger( string name, int value ) {
			if( ints == null ) ints = new Dictionary<string, int>();
			ints[ name ] = value;
		}

		public int GetInteger( string name ) {
			int value;
			return ints != null && ints.TryGetValue( name, out value ) ? value : 0;
		}
	}

	public class AudioClip : Object { }

	// plays nothing: it keeps whether it is playing
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, while Unity clears it when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot( AudioClip oneShot ) { isPlaying = true; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect = 16 / 9f;

		public static Camera current { get; internal set; }

		public static Camera main {
			get {
				foreach( GameObject go in Host.objects ) {
					Camera cam = go.GetComponent<Camera>();
					if( cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy ) return cam;
				}
				return null;
			}
		}

		// nothing is drawn
		public void Render() { }

		// orthographic: the view is centred on the camera
		public Vector3 ViewportToWorldPoint( Vector3 p ) {
			float h = orthographicSize * 2;
			return transform.position + new Vector3( ( p.x - 0.5f ) * h * aspect, ( p.y - 0.5f ) * h, p.z );
		}
	}

	// keeps the lines drawn in the last gizmo pass
	public static class Gizmos {
		public static Color color = Color.white;
		public static List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3, Vector3, Color)>();

		public static void DrawLine( Vector3 from, Vector3 to ) { lines.Add( ( from, to, color ) ); }

		/// <summary>
		/// Draws only the four edges of the face at the lower z, where Unity draws all twelve.
		/// </summary>
		public static void DrawWireCube( Vector3 center, Vector3 size ) {
			Vector3 a = center - size * 0.5f, b = center + size * 0.5f;
			DrawLine( a, new Vector3( b.x, a.y, a.z ) );
			DrawLine( new Vector3( b.x, a.y, a.z ), b );
			DrawLine( b, new Vector3( a.x, b.y, a.z ) );
			DrawLine( new Vector3( a.x, b.y, a.z ), a );
		}
	}

	public class Material : Object { }

	public class Mesh : Object {
		public Vector3[] vertices;
		public int[] triangles;
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Sprite : Object { }

	public class TextAsset : Object {
		public string text { get; private set; }
		public TextAsset( string text ) { this.text = text; }
	}

	public class RenderTexture : Object {
		public int width, height;
		internal byte[] pixels;
		public static RenderTexture active;
		public RenderTexture( int width, int height, int depth ) {
			this.width = width;
			this.height = height;
			pixels = new byte[ width * height * 4 ];
		}
	}

	// rgba, 8 bits a channel
	public class Texture2D : Object {
		public int width, height;
		private byte[] pixels;

		public Texture2D( int width, int height ) {
			this.width = width;
			this.height = height;
			pixels = new byte[ width * height * 4 ];
		}

		// copies the rect of the active render texture to destX, destY
		public void ReadPixels( Rect source, int destX, int destY ) {
			RenderTexture rt = RenderTexture.active;
			for( int y = 0; y < (int)source.height; y++ ) {
				Array.Copy( rt.pixels, ( ( (int)source.y + y ) * rt.width + (int)source.x ) * 4, pixels, ( ( destY + y ) * width + destX ) * 4, (int)source.width * 4 );
			}
		}

		public byte[] EncodeToPNG() {
			MemoryStream png = new MemoryStream();
			new ImageWriter().WritePng( pixels, width, height, ColorComponents.RedGreenBlueAlpha, png );
			return png.ToArray();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// destroys the current scene's objects and builds the named one
		public static void LoadScene( string sceneName ) { Host.LoadScene( sceneName ); }
	}
}
