// the host's side of the engine stand-in: the scene's objects, the frame step, the calls into the
// scripts (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), Instantiate and scene loading
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void SetKey( KeyCode key, bool down ) {
			if( down ) keys.Add( key ); else keys.Remove( key );
		}

		// the builder of a scene, for SceneManager.LoadScene
		public static void RegisterScene( string name, Action build ) { scenes[ name ] = build; }

		// one frame: Start, Update, coroutines, then the deferred destroys
		public static void Frame( float dt = 1 / 60f ) {
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			foreach( Behaviour b in Scripts() ) {
				if( !b.started && Runs( b ) ) {
					b.started = true;
					Call( b, "Start" );
				}
			}
			foreach( Behaviour b in Scripts() ) {
				if( b.started && Runs( b ) ) Call( b, "Update" );
			}
			// Each coroutine steps once a frame whatever it yielded, so a wait such as
			// WaitForSeconds lasts one frame here, unlike Unity.
			foreach( Coroutine c in routines.ToArray() ) {
				if( c.frame == Time.frameCount ) continue;
				c.frame = Time.frameCount;
				if( !c.owner || !c.owner.gameObject.activeInHierarchy || !Step( c ) ) routines.Remove( c );
			}
			foreach( Object o in destroyQueue.ToArray() ) Kill( o );
			destroyQueue.Clear();
		}

		// the editor's gizmo pass, seen through the given camera
		public static void DrawGizmos( Camera sceneCamera ) {
			Camera.current = sceneCamera;
			Gizmos.lines.Clear();
			foreach( Behaviour b in Scripts() ) {
				if( b.gameObject.activeInHierarchy ) Call( b, "OnDrawGizmos" );
			}
		}

		internal static void LoadScene( string name ) {
			foreach( GameObject go in objects.ToArray() ) {
				if( go.transform.parent == null ) Kill( go );
			}
			routines.Clear();
			destroyQueue.Clear();
			// A name never registered throws KeyNotFoundException after the old objects are
			// already gone. Unity logs an error instead.
			scenes[ name ]();
		}

		private static List<Behaviour> Scripts() {
			List<Behaviour> list = new List<Behaviour>();
			foreach( GameObject go in objects ) {
				foreach( Component c in go.components ) {
					if( c is MonoBehaviour ) list.Add( (Behaviour)c );
				}
			}
			return list;
		}

		private static bool Runs( Behaviour b ) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static bool Step( Coroutine c ) {
			try {
				return c.routine.MoveNext();
			} catch( Exception e ) {
				Console.WriteLine( e );
				return false;
			}
		}

		// unity logs a script's exception and goes on
		internal static void Call( Component c, string name, object arg = null ) {
			MethodInfo m = Find( c.GetType(), name );
			if( m == null ) return;
			try {
				m.Invoke( c, m.GetParameters().Length == 1 ? new[] { arg } : null );
			} catch( TargetInvocationException e ) {
				Console.WriteLine( e.InnerException );
			}
		}

		private static MethodInfo Find( Type type, string name ) {
			MethodInfo m;
			if( methods.TryGetValue( ( type, name ), out m ) ) return m;
			for( Type t = type; m == null && t != null; t = t.BaseType ) {
				foreach( MethodInfo mi in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					if( mi.Name == name && mi.GetParameters().Length <= 1 ) m = mi;
				}
			}
			return methods[ ( type, name ) ] = m;
		}

		internal static void Wake( Component c ) {
			Behaviour b = c as Behaviour;
			if( b == null ) return;
			if( !b.awake ) {
				b.awake = true;
				Call( b, "Awake" );
			}
			if( b.enabled && !b.destroyed && b.gameObject.activeInHierarchy ) Call( b, "OnEnable" );
		}

		// wakes or disables the object and its children when its place in the hierarchy turns on or off
		internal static void ActiveChanged( GameObject go, bool was ) {
			bool now = go.activeInHierarchy;
			if( was == now ) return;
			foreach( Component c in go.components.ToArray() ) {
				Behaviour b = c as Behaviour;
				if( b == null || b.destroyed ) continue;
				if( now ) Wake( b );
				else if( b.awake && b.enabled ) Call( b, "OnDisable" );
			}
			foreach( Transform t in go.transform.children.ToArray() ) {
				if( t.gameObject.activeSelf ) ActiveChanged( t.gameObject, was );
			}
		}

		private static void Kill( Object o ) {
			if( o.destroyed ) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if( go != null ) {
				foreach( Transform t in go.transform.children.ToArray() ) Kill( t.gameObject );
				foreach( Component part in go.components.ToArray() ) Kill( part );
				objects.Remove( go );
				if( go.transform.parent != null ) go.transform.parent.children.Remove( go.transform );
			} else if( c != null ) {
				Behaviour b = c as Behaviour;
				if( b != null && b.awake ) {
					if( b.enabled && c.gameObject.activeInHierarchy ) Call( b, "OnDisable" );
					Call( b, "OnDestroy" );
				}
				c.gameObject.components.Remove( c );
			}
			o.destroyed = true;
		}

		// copies the object with its children and their components' fields; references inside the
		// copy point at the copied parts
		internal static Object Clone( Object original ) {
			GameObject root = original as GameObject ?? ( (Component)original ).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>( ReferenceEqualityComparer.Instance );
			List<GameObject> tree = new List<GameObject>();
			Collect( root, tree );
			foreach( GameObject go in tree ) {
				map[ go ] = RuntimeHelpers.GetUninitializedObject( typeof( GameObject ) );
				foreach( Component c in go.components ) map[ c ] = RuntimeHelpers.GetUninitializedObject( c.GetType() );
			}
			foreach( KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>( map ) ) CopyFields( pair.Key, pair.Value, map );
			GameObject copy = (GameObject)map[ root ];
			copy.name = root.name + "(Clone)";
			copy.transform.parentTransform = null;
			foreach( GameObject go in tree ) objects.Add( (GameObject)map[ go ] );
			ActiveChanged( copy, false );
			return (Object)map[ original ];
		}

		private static void Collect( GameObject go, List<GameObject> tree ) {
			tree.Add( go );
			foreach( Transform t in go.transform.children ) Collect( t.gameObject, tree );
		}

		/// <summary>
		/// Copies every field not marked NonSerialized, private ones included, while Unity's
		/// Instantiate takes only serialized fields from the original.
		/// </summary>
		private static void CopyFields( object from, object to, Dictionary<object, object> map ) {
			for( Type t = from.GetType(); t != null; t = t.BaseType ) {
				foreach( FieldInfo f in t.GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) ) {
					if( !f.IsDefined( typeof( NonSerializedAttribute ) ) ) f.SetValue( to, CopyValue( f.GetValue( from ), map ) );
				}
			}
		}

		private static object CopyValue( object v, Dictionary<object, object> map ) {
			object mapped;
			if( v == null || v is string || v.GetType().IsValueType ) return v;
			if( map.TryGetValue( v, out mapped ) ) return mapped;
			Type type = v.GetType();
			Delegate d = v as Delegate;
			Array array = v as Array;
			if( v is Object ) return v;
			// Delegates are copied and retargeted onto the copies, though Unity does not serialize
			// plain delegates.
			if( d != null ) {
				// a listener on a copied part calls the copy
				Delegate result = null;
				foreach( Delegate one in d.GetInvocationList() ) {
					result = Delegate.Combine( result, one.Target != null && map.TryGetValue( one.Target, out mapped ) ? Delegate.CreateDelegate( type, mapped, one.Method ) : one );
				}
				return result;
			}
			if( array != null ) {
				Array copy = Array.CreateInstance( type.GetElementType(), array.Length );
				for( int i = 0; i < array.Length; i++ ) copy.SetValue( CopyValue( array.GetValue( i ), map ), i );
				return copy;
			}
			if( v is IList && type.IsGenericType ) {
				IList copy = (IList)Activator.CreateInstance( type );
				foreach( object item in (IList)v ) copy.Add( CopyValue( item, map ) );
				return copy;
			}
			if( type.IsDefined( typeof( SerializableAttribute ), false ) && type.Assembly != typeof( object ).Assembly ) {
				object copy = RuntimeHelpers.GetUninitializedObject( type );
				CopyFields( v, copy, map );
				return copy;
			}
			// A plain class without [Serializable], or a collection other than an array or generic
			// list such as a Dictionary, is shared with the original rather than copied. Unity
			// would not carry such a field over.
			return v;
		}
	}
}
