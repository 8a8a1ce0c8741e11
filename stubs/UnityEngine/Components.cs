// A stand-in for the engine's components: nothing is drawn, and a sound is a console line.
using System.Collections.Generic;

namespace UnityEngine;

public class Camera : Behaviour {
	/// <summary>The first enabled camera on an object tagged "MainCamera".</summary>
	public static Camera main {
		get {
			foreach (Camera c in Loop.All<Camera> ())
				if (c.enabled && c.tag == "MainCamera")
					return c;
			return null;
		}
	}

	public void Render () { }

	/// <summary>An orthographic view 10 units high, centred on the camera.</summary>
	public Vector3 ScreenToWorldPoint (Vector3 p) {
		Vector3 c = transform.position;
		return new Vector3 (c.x + (p.x - Screen.width / 2) / 60f, c.y + (p.y - Screen.height / 2) / 60f, c.z + p.z);
	}
}

public class AudioClip : Object {
	public float length;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool loop;
	public float pitch = 1f;
	bool playing;
	float playedAt;

	public void Play () {
		playing = true;
		playedAt = Time.time;
		System.Console.WriteLine ("sound " + clip.name);
	}

	public void Stop () { playing = false; }
	public bool isPlaying { get { return playing && (loop || Time.time - playedAt < clip.length); } }
	public void PlayOneShot (AudioClip clip) { System.Console.WriteLine ("sound " + clip.name); }
}

public class AnimationEvent {
	public float time;
	public string functionName;
}

public class AnimationClip : Object {
	public float length;
	public AnimationEvent[] events;
}

/// <summary>A trigger plays its clip once; a bool's clip plays over and over while the bool is true. Each event
/// calls its function on this object when its time comes.</summary>
public class Animator : Behaviour {
	public readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
	readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
	readonly List<(string name, bool loop, float time)> playing = new List<(string, bool, float)> ();

	public void SetBool (string name, bool value) {
		if (value && !(parameters.TryGetValue (name, out object was) && (bool) was))
			Begin (name, true);
		else if (!value)
			playing.RemoveAll (p => p.name == name);
		parameters [name] = value;
	}

	public void SetFloat (string name, float value) { parameters [name] = value; }

	public void SetTrigger (string name) {
		parameters [name] = true;
		Begin (name, false);
	}

	void Begin (string name, bool loop) {
		if (clips.ContainsKey (name))
			playing.Add ((name, loop, 0f));
	}

	internal void Advance () {
		for (int i = 0; i < playing.Count; i++) {
			var (name, loop, before) = playing [i];
			AnimationClip clip = clips [name];
			float now = before + Time.deltaTime;
			playing [i] = (name, loop, now >= clip.length && loop ? now - clip.length : now);
			foreach (AnimationEvent e in clip.events)
				if (e.time > before && e.time <= now)
					gameObject.SendMessage (e.functionName);
		}
		playing.RemoveAll (p => !p.loop && p.time >= clips [p.name].length);
	}
}

public class Rigidbody : Component {
	public bool isKinematic;
	internal Vector3 velocity, force;
	public void AddForce (Vector3 f) { force += f; }
}

/// <summary>A box: center is its offset from the object's position.</summary>
public class Collider : Component {
	public bool enabled = true, isTrigger;
	public Vector3 center, size;
}

public class Collision {
	public Collider collider;
}

/// <summary>Plays for one second.</summary>
public class ParticleSystem : Component {
	public bool playOnAwake = true;
	float playedAt = float.NegativeInfinity;
	public void Play () { playedAt = Time.time; }
	public bool isPlaying { get { return Time.time - playedAt < 1f; } }
	public bool IsAlive () { return isPlaying; }
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material = new Material ();
}

public class SpriteRenderer : Renderer {
	public Color color = Color.white;
}

public class Material : Object {
	internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture> ();
	public void SetTexture (string name, Texture texture) { textures [name] = texture; }
}

public class Texture : Object { }

public class Texture2D : Texture { }

public class Mesh : Object { }

public class MeshFilter : Component {
	public Mesh mesh;
}

/// <summary>Cloth physics is the engine's: the host sets isTeared when the cloth tears.</summary>
public class InteractiveCloth : Component {
	public bool isTeared;
	public float tearFactor;
}
