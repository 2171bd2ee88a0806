// stand-in for the Unity engine's objects and components; the life cycle lives in Host
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// false once destroyed, as Unity's
		public static implicit operator bool( Object o ) { return !ReferenceEquals( o, null ) && !o.destroyed; }

		public static T Instantiate<T>( T original ) where T : Object { return (T)Host.Clone( original ); }

		// takes effect at the end of the frame
		public static void Destroy( Object o ) { Host.destroyQueue.Add( o ); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject( string name ) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add( transform );
			Host.objects.Add( this );
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public void SetActive( bool value ) {
			bool was = activeInHierarchy;
			active = value;
			Host.ActiveChanged( this, was );
		}

		public T GetComponent<T>() {
			foreach( Component c in components ) {
				if( c is T && !c.destroyed ) return (T)(object)c;
			}
			return default( T );
		}

		// an active object's new component wakes at once
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add( c );
			if( activeInHierarchy ) Host.Wake( c );
			return c;
		}

		// calls the method on each script that has it, with the argument where it takes one
		public void SendMessage( string methodName, object value = null ) {
			// A method no component has is skipped silently, while Unity's SendMessage by default
			// logs a missing-receiver error.
			if( !activeInHierarchy ) return;
			foreach( Component c in components.ToArray() ) Host.Call( c, methodName, value );
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		[NonSerialized] internal bool awake, started;
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if( isEnabled == value ) return;
				isEnabled = value;
				if( awake && gameObject.activeInHierarchy ) Host.Call( this, value ? "OnEnable" : "OnDisable" );
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		// runs to the first yield now, then a step each frame
		public Coroutine StartCoroutine( IEnumerator routine ) {
			// Starts even on an inactive object, where Unity refuses with an error. Host.Frame
			// then drops it at its next step.
			Coroutine c = new Coroutine { routine = routine, owner = this, frame = Time.frameCount };
			if( routine.MoveNext() ) Host.routines.Add( c );
			return c;
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int frame;
	}

	public class WaitForEndOfFrame { }

	// world positions only: a parent does not move its children
	public class Transform : Component {
		public Vector3 position;
		/// <summary>
		/// Only this object's own scale. A parent's scale is not passed down as in Unity.
		/// </summary>
		public Vector3 localScale = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } set { SetParent( value ); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild( int index ) { return children[ index ]; }

		public void SetParent( Transform p ) {
			bool was = gameObject.activeInHierarchy;
			if( parentTransform != null ) parentTransform.children.Remove( this );
			parentTransform = p;
			if( p != null ) p.children.Add( this );
			Host.ActiveChanged( gameObject, was );
		}
	}

	public class RectTransform : Transform { }
}
