// A stand-in for the engine's objects, components and coroutines: only what the game's scripts and the host use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public virtual string name { get; set; }

	/// <summary>A copy of the original's GameObject, with its components and children, enters the scene.</summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject copy = Copy (original as GameObject ?? ((Component) original).gameObject, null);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		// This always returns the GameObject copy, even for a Component original, where Unity
		// returns the copy's matching component.
		return copy;
	}

	static GameObject Copy (GameObject original, Transform parent) {
		var copy = new GameObject (original.name) { tag = original.tag };
		copy.transform.parent = parent;
		// Children keep only their local position here, while Unity's copy also keeps their local
		// rotation and scale.
		copy.transform.localPosition = original.transform.localPosition;
		foreach (Component c in original.components) {
			var k = (Component) c.MemberwiseClone ();
			k.gameObject = copy;
			k.started = false;
			copy.components.Add (k);
		}
		foreach (Transform child in original.transform.children)
			Copy (child.gameObject, copy.transform);
		return copy;
	}

	/// <summary>The GameObject leaves the scene at the end of the frame.</summary>
	public static void Destroy (Object gameObject) {
		// Only GameObjects are accepted: a Component argument throws InvalidCastException here,
		// where Unity removes just that component.
		Loop.destroyed.Add ((GameObject) gameObject);
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component> ();

	public GameObject (string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
		Loop.scene.Add (this);
	}

	public T AddComponent<T> () where T : Component, new () {
		var c = new T { gameObject = this };
		components.Add (c);
		return c;
	}

	public T GetComponent<T> () where T : Component { return (T) components.Find (c => c is T); }
	public static GameObject Find (string name) { return Loop.scene.Find (g => g.name == name); }
	public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	public Camera camera { get { return GetComponent<Camera> (); } }

	/// <summary>Calls the method of that name, private ones too, on each enabled script of this object.</summary>
	public void SendMessage (string methodName, object value = null) {
		// A name that no enabled script has is ignored silently here, where Unity's default
		// options log an error for a message with no receiver.
		foreach (Component c in components.ToArray ())
			if (c is MonoBehaviour b && b.enabled)
				b.Call (methodName, value);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	internal bool started;
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } }
	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

	public T[] GetComponentsInChildren<T> () where T : Component {
		var found = new List<T> (gameObject.components.OfType<T> ());
		foreach (Transform child in transform.children)
			found.AddRange (child.GetComponentsInChildren<T> ());
		return found.ToArray ();
	}

	public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
	public Renderer renderer { get { return GetComponent<Renderer> (); } }
	public Camera camera { get { return GetComponent<Camera> (); } }
	public Collider collider { get { return GetComponent<Collider> (); } }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	MethodInfo Method (string name) { return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

	internal void Call (string methodName, object value) {
		MethodInfo m = Method (methodName);
		if (m != null)
			m.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
	}

	/// <summary>Runs the method at once to its first yield; the loop resumes it from there.</summary>
	public void StartCoroutine (string methodName) {
		var co = new Coroutine { owner = this, routine = (IEnumerator) Method (methodName).Invoke (this, null) };
		Loop.coroutines.Add (co);
		co.Step ();
	}
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal object wait;
	internal int frame;
	internal float until;

	internal void Step () {
		if (!routine.MoveNext ()) {
			Loop.coroutines.Remove (this);
			return;
		}
		wait = routine.Current;
		frame = Loop.frame;
		if (wait is WaitForSeconds w)
			until = Time.time + w.seconds;
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public class WaitForFixedUpdate { }

public class WaitForEndOfFrame { }

public class Transform : Component {
	internal readonly List<Transform> children = new List<Transform> ();
	Transform parentTransform;
	Quaternion localRotation = Quaternion.identity;
	public Vector3 localPosition;

	public Vector3 position {
		get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
		set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
	}

	public Quaternion rotation {
		get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
		set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
	}

	/// <summary>Keeps the world position and rotation, as the engine does.</summary>
	public Transform parent {
		get { return parentTransform; }
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
			position = p;
			rotation = r;
		}
	}

	public Transform GetChild (int index) { return children [index]; }

	/// <summary>Follows a path of child names, such as "graphics/resistance3".</summary>
	public Transform Find (string path) {
		Transform t = this;
		foreach (string n in path.Split ('/'))
			t = t?.children.Find (c => c.name == n);
		return t;
	}

	public void Translate (Vector3 v) { position += rotation * v; }
	public void Translate (Vector3 v, Space space) { position += space == Space.World ? v : rotation * v; }
	public void Rotate (Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler (eulerAngles); }
}
