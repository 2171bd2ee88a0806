// stand-in for the Unity engine's math types: the members the game's scripts call
using System;

namespace UnityEngine {
	/// <summary>
	/// No == or Equals override is defined, so equality falls back to exact field-by-field struct
	/// comparison, while Unity's == on vectors allows a small tolerance.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2( 0, 0 ); } }
		public static Vector2 one { get { return new Vector2( 1, 1 ); } }
		public static Vector2 operator +( Vector2 a, Vector2 b ) { return new Vector2( a.x + b.x, a.y + b.y ); }
		public static Vector2 operator -( Vector2 a, Vector2 b ) { return new Vector2( a.x - b.x, a.y - b.y ); }
		public static Vector2 operator *( Vector2 a, float d ) { return new Vector2( a.x * d, a.y * d ); }
		public static Vector2 operator /( Vector2 a, float d ) { return new Vector2( a.x / d, a.y / d ); }
		public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0 ); }
		public static Vector2 Scale( Vector2 a, Vector2 b ) { return new Vector2( a.x * b.x, a.y * b.y ); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3( float x, float y ) : this( x, y, 0 ) { }
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3( 0, 0, 0 ); } }
		public static Vector3 one { get { return new Vector3( 1, 1, 1 ); } }
		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public float magnitude { get { return (float)Math.Sqrt( x * x + y * y + z * z ); } }
		public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
		public static Vector3 MoveTowards( Vector3 current, Vector3 target, float maxDelta ) {
			Vector3 d = target - current;
			float dist = d.magnitude;
			return dist <= maxDelta || dist == 0 ? target : current + d * ( maxDelta / dist );
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color( float r, float g, float b, float a = 1 ) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color( 1, 1, 1 ); } }
		public static Color blue { get { return new Color( 0, 0, 1 ); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds( Vector3 center, Vector3 size ) { this.center = center; this.size = size; }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Pow( float f, float p ) { return (float)Math.Pow( f, p ); }
		public static float Sqrt( float f ) { return (float)Math.Sqrt( f ); }
		public static float Abs( float f ) { return Math.Abs( f ); }
		public static float Sin( float f ) { return (float)Math.Sin( f ); }
		public static float Cos( float f ) { return (float)Math.Cos( f ); }
		public static float Acos( float f ) { return (float)Math.Acos( f ); }
		public static float Max( float a, float b ) { return Math.Max( a, b ); }
		public static int Max( int a, int b ) { return Math.Max( a, b ); }
		public static int CeilToInt( float f ) { return (int)Math.Ceiling( f ); }
		public static int FloorToInt( float f ) { return (int)Math.Floor( f ); }
		/// <summary>
		/// Unlike Unity's, the result is not clamped to the range 0 to length.
		/// </summary>
		public static float Repeat( float t, float length ) { return t - (float)Math.Floor( t / length ) * length; }
		public static float Lerp( float a, float b, float t ) { return a + ( b - a ) * Math.Clamp( t, 0, 1 ); }
		public static float MoveTowards( float current, float target, float maxDelta ) {
			return Math.Abs( target - current ) <= maxDelta ? target : current + Math.Sign( target - current ) * maxDelta;
		}
	}

	public static class Random {
		/// <summary>
		/// Unseeded, with no InitState to make runs repeatable as Unity allows.
		/// </summary>
		private static System.Random rng = new System.Random();
		// max is exclusive; an empty or reversed range gives min
		public static int Range( int min, int max ) {
			return max <= min ? min : (int)( min + (long)( rng.NextDouble() * ( (long)max - min ) ) );
		}
	}
}
