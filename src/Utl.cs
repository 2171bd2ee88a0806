using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Utl : MonoBehaviour {
	//example:
	//StartCoroutine(Utl.FadeAudioSource(audioSource, 0.0f, 1.0f));
	public static IEnumerator FadeAudioSource(AudioSource source, float end, float time) {
		float start = source.volume;
		float currentTime = 0f;
		while(currentTime < time) {
			// Scaled deltaTime, so the fade stalls while timeScale is 0.
			currentTime += Time.deltaTime;
			source.volume = Mathf.Lerp(start, end, currentTime / time);
			yield return new WaitForEndOfFrame();
		}


	}

	//returns a list of [0-1] placed to check against a lineequation, these values correspond to collision points with the line.
	public static List<float> BezierLineIntersect (Vector2 a, Vector2 b, Vector2 c, Vector2 d, Vector2 l1, Vector2 l2)
	{

		//find the line equation
		float A, B, C;
		// The line is written as A x + B y + C = 0. For l1=(0,0) and l2=(2,1): A=1, B=-2, C=0,
		// giving x - 2y = 0.
		A = l2.y - l1.y;
		B = l1.x - l2.x;
		C = l1.x * (l1.y - l2.y) + l1.y * (l2.x - l1.x);

		// Power-basis coefficients of the curve, one cubic in t per axis.
		float[] P0 = BezierCoeffs(a.x, b.x, c.x, d.x);
		float[] P1 = BezierCoeffs(a.y, b.y, c.y, d.y);

		//E is the scalar of the matricies product.
		float[] E = new float[4];//A * t³ + B * t² + C*t + D = 0

		// Substituting the curve into the line equation gives a single cubic in t whose roots are
		// the crossings.
		E[0] =   A * P0[0] + B * P1[0]         ;
		E[1] =   A * P0[1] + B * P1[1]         ;
		E[2] =   A * P0[2] + B * P1[2]         ;
		E[3] =   A * P0[3] + B * P1[3] + C    ;


		float[] t = CubicRoots (E);

		List<float> collisionPoints = new List<float> ();
		//check each value for accuracy:
		for (int i=0; i<=2; i++) {
			float value = t[i];

			float u;

			Vector2 point = Vector2.zero;
			point.x = P0[0]*Mathf.Pow(value, 3) + P0[1]*Mathf.Pow(value, 2) + P0[2]*value + P0[3];
			point.y = P1[0]*Mathf.Pow(value, 3) + P1[1]*Mathf.Pow(value, 2) + P1[2]*value + P1[3];

			//if the line is not vertical, u is measured along x, otherwise along y.
			if(l2.x-l1.x != 0)
				u = (point.x-l1.x)/(l2.x-l1.x);
			else
				u = (point.y-l1.y)/(l2.y-l1.y);

			// Only strictly interior hits count: t in (0,1) on the curve and u in (0,1) on the
			// segment, so endpoints are excluded.
			if(value > 0 && value < 1 && u > 0 && u < 1)
				collisionPoints.Add(value);
		}
		return collisionPoints;
	}

	// P holds the coefficients of 0 = A * t³ + B * t² + C * t + D
	private static float[] CubicRoots(float[] P) {

		float a = P[0];
		float b = P[1];
		float c = P[2];
		float d = P[3];

		// with no cubic term the roots are those of the quadratic or the line; -1 fills the rest
		if (a == 0) {
			float disc = c * c - 4 * b * d;
			if (b != 0 && disc >= 0)
				return new float[] { (-c + Mathf.Sqrt (disc)) / (2 * b), (-c - Mathf.Sqrt (disc)) / (2 * b), -1 };
			return new float[] { (b == 0 && c != 0) ? -d / c : -1, -1, -1 };
		}

		float I = b/a;
		float J = c/a;
		float K = d/a;

		float p = (3.0f * J - Mathf.Pow(I, 2)) / 9;
		float q = (9 * I * J - 27f * K - 2 * Mathf.Pow(I, 3)) / 54;

		float r = Mathf.Pow(p, 3) + Mathf.Pow(q, 2);
		float r3, s, t;
		float[] root = new float[3];
		float imaginary;

		// r >= 0 means one real root. The other two slots are set to -1 unless the imaginary part
		// is exactly zero, and the caller's (0,1) test discards -1.
		if (r >= 0) {
			s = q + Mathf.Sqrt (r);
			// s and t are reduced to signs so the cube root is taken of a magnitude. Mathf.Pow of
			// a negative base with exponent 1/3 returns NaN.
			s = (s < 0) ? -1 : 1;

			t = q - Mathf.Sqrt (r);
			t = (t < 0) ? -1 : 1;

			r3 = s * (Mathf.Pow (Mathf.Abs (q + Mathf.Sqrt (r)), 1f / 3f));

			s = t * (Mathf.Pow (Mathf.Abs (q - Mathf.Sqrt (r)), 1f / 3f));

			root [0] = -I / 3 + (r3 + s);
			root [1] = -I / 3 - (r3 + s) / 2;
			root [2] = -I / 3 - (r3 + s) / 2;

			imaginary = Mathf.Abs ((Mathf.Sqrt (3)) * (r3 - s) / 2); 

			if (imaginary != 0) {
				root [1] = -1.0f;
				root [2] = -1.0f;
			}
		} else {
			// r < 0 means three real roots, taken from the trigonometric form.
			float ang = Mathf.Acos (q / Mathf.Sqrt (Mathf.Pow (-1 * p, 3)));

			root [0] = 2 * Mathf.Sqrt (-1 * p) * Mathf.Cos (ang / 3) - I / 3f;
			root [1] = 2f * Mathf.Sqrt (-1f * p) * Mathf.Cos ((ang + 2f * Mathf.PI) / 3f) - I / 3;
			root [2] = 2 * Mathf.Sqrt (-1 * p) * Mathf.Cos ((ang + 4f * Mathf.PI) / 3) - I / 3;
			imaginary = 0;
		}

		return root;
	}

	//generates coefficient for the matrix for expressing bezier time coefficients.
	private static float[] BezierCoeffs(float P0, float P1, float P2, float P3)
	{
		// For control values 0,1,2,3: Z = [0,0,3,0], so x(t) = 3t, a straight line.
		float[] Z = new float[4];

		Z [0] = -1.0f * P0 + 3.0f * P1 - 3.0f * P2 + P3;
		Z [1] = 3.0f * P0 - 6.0f * P1 + 3.0f * P2;
		Z [2] = -3.0f * P0 + 3.0f * P1;
		Z [3] = P0;

		return Z;

	}

	/// <summary>
	/// Steps a projectile with explicit Euler. Returns the first simulated time at which a circle
	/// of radius overlaps collisionMask, or maxTime if none does.
	/// </summary>
	public static float DetermineCollisionTime(Vector2 start, Vector2 velocity, float gravity, float maxTime, float dt, float radius, int collisionMask) {
		Debug.Log(gravity);

		Vector2 curPos = start;
		Vector2 curVelocity = velocity;

		float synthTime = 0f;
		// The result is a multiple of dt and can pass maxTime. With maxTime 1 and dt 0.3, the
		// checks fall at 0.3, 0.6, 0.9 and 1.2.
		while (synthTime < maxTime) {
			synthTime += dt;
			// Position advances with the velocity from before this step's gravity.
			curPos += (curVelocity * dt);
			curVelocity.y += gravity * dt;

			Collider2D col = Physics2D.OverlapCircle(curPos, radius, collisionMask);

			if(col != null) {
				return synthTime;
			}
		}

		return maxTime;
	}

    public static bool IsPlayer(GameObject g) {
        // Brain always counts as the player. Ball counts only while it is not independent.
        return g.tag == "Brain" || (g.tag == "Ball" && !Ball.Instance.IsIndependent());
    }

    public static void DestroyAllChildren(Transform t) {
        // Destroy is deferred to the end of the frame, so childCount does not shrink during this
        // loop.
        for(int i = t.childCount; i > 0; i--) {
            GameObject.Destroy(t.GetChild(i - 1).gameObject);
        }
    }
}
