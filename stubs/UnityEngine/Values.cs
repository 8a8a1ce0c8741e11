// A stand-in for the engine's value types and static helpers: only what the game's scripts call.
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
	public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
	public static Vector3 zero { get { return new Vector3 (); } }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
	public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
	public static Vector3 operator * (float f, Vector3 a) { return a * f; }
	/// <summary>
	/// t is not clamped here, unlike Unity's Lerp, which clamps it to 0..1.
	/// </summary>
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
	public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	internal N.Vector3 n { get { return new N.Vector3 (x, y, z); } }
	internal static Vector3 From (N.Vector3 v) { return new Vector3 (v.X, v.Y, v.Z); }
}

public struct Quaternion {
	internal N.Quaternion q;
	public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }
	public static Quaternion Euler (Vector3 e) {
		const float rad = (float) System.Math.PI / 180f;
		return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (e.y * rad, e.x * rad, e.z * rad) };
	}
	public static Quaternion LookRotation (Vector3 forward, Vector3 up) {
		N.Vector3 z = N.Vector3.Normalize (forward.n), x = N.Vector3.Normalize (N.Vector3.Cross (up.n, z)), y = N.Vector3.Cross (z, x);
		return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)) };
	}
	public static Quaternion Inverse (Quaternion a) { return new Quaternion { q = N.Quaternion.Inverse (a.q) }; }
	public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
	public static Vector3 operator * (Quaternion a, Vector3 v) { return Vector3.From (N.Vector3.Transform (v.n, a.q)); }
}

public struct Color {
	public float r, g, b, a;
	public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white { get { return new Color (1, 1, 1, 1); } }
	public static Color clear { get { return new Color (0, 0, 0, 0); } }
}

public static class Mathf {
	public static float Min (float a, float b) { return System.Math.Min (a, b); }
}

public static class Random {
	static readonly System.Random random = new System.Random ();
	/// <summary>
	/// max itself is never returned here, while Unity's float Range can return it.
	/// </summary>
	public static float Range (float min, float max) { return min + (float) random.NextDouble () * (max - min); }
	public static int Range (int min, int max) { return random.Next (min, max); }
}

public static class Debug {
	public static void Log (object message) { System.Console.WriteLine (message); }
}

/// <summary>
/// There are only three keys, numbered 0 to 2, not Unity's key codes.
/// </summary>
public enum KeyCode { Return, KeypadEnter, Escape }

public enum Space { World, Self }

/// <summary>One frame is 0.02 s, with one FixedUpdate and one Update.</summary>
public static class Time {
	public const float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	public static float time { get { return Loop.frame * deltaTime; } }
}

/// <summary>The host sets the mouse's place, its left button and the keys pressed in the next frame.</summary>
public static class Input {
	public static Vector3 mousePosition;
	public static bool mouseHeld;
	public static readonly System.Collections.Generic.HashSet<KeyCode> keys = new System.Collections.Generic.HashSet<KeyCode> ();
	internal static Vector3 mouseMotion;
	internal static bool mouseWentDown;
	/// <summary>
	/// Any axis name but "Mouse X" gives the vertical motion here, whereas Unity throws for an axis
	/// that is not set up.
	/// </summary>
	public static float GetAxis (string axis) { return (axis == "Mouse X" ? mouseMotion.x : mouseMotion.y) * 0.1f; }
	public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
	public static bool anyKeyDown { get { return keys.Count > 0 || mouseWentDown; } }
}

public static class Screen {
	public const int width = 800, height = 600;
	public static bool fullScreen;
}

/// <summary>The host registers a builder for each level; LoadLevel takes effect at the end of the frame.</summary>
public static class Application {
	public static readonly System.Collections.Generic.Dictionary<int, System.Action> levels = new System.Collections.Generic.Dictionary<int, System.Action> ();
	public static int loadedLevel;
	public static bool quitting;
	internal static int? pending;
	public static void LoadLevel (int level) { pending = level; }
	public static void Quit () { quitting = true; }
}
