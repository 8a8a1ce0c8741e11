// The stand-in's frame loop, in place of the engine's player: one call by the host runs one frame of 0.02 s.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Each Frame call sends FixedUpdate exactly once, where Unity may send it zero or several times
/// per frame. Unlike Unity, Start also reaches disabled behaviours, and LateUpdate is never sent.
/// OnMouseDown goes to the smallest box under the mouse, where Unity picks the collider its ray
/// hits first.
/// </summary>
public static class Loop {
	/// <summary>Every GameObject in the scene; the host removes a prefab from it to keep it out.</summary>
	public static readonly List<GameObject> scene = new List<GameObject> ();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
	internal static readonly List<GameObject> destroyed = new List<GameObject> ();
	internal static int frame;
	static bool held;
	static GameObject target;
	static Vector3 lastMouse;

	internal static List<T> All<T> () where T : Component {
		return scene.SelectMany (g => g.components.OfType<T> ()).ToList ();
	}

	public static void Frame () {
		frame++;
		Input.mouseMotion = Input.mousePosition - lastMouse;
		lastMouse = Input.mousePosition;
		foreach (Component c in All<Component> ()) {
			if (c.started)
				continue;
			c.started = true;
			if (c is MonoBehaviour b)
				b.Call ("Start", null);
			else if (c is ParticleSystem p && p.playOnAwake)
				p.Play ();
		}
		Send ("FixedUpdate");
		Physics.Step ();
		Resume (co => co.wait is WaitForFixedUpdate);
		Mouse ();
		Send ("Update");
		foreach (Animator a in All<Animator> ())
			if (a.enabled)
				a.Advance ();
		Resume (co => co.wait == null && co.frame < frame || co.wait is WaitForSeconds && Time.time >= co.until);
		Resume (co => co.wait is WaitForEndOfFrame);
		foreach (GameObject g in destroyed)
			Leave (g);
		destroyed.Clear ();
		if (Application.pending is int level) {
			Application.pending = null;
			scene.Clear ();
			coroutines.Clear ();
			Physics.Reset ();
			target = null;
			Application.loadedLevel = level;
			Console.WriteLine ("level " + level);
			Application.levels [level] ();
		}
		Input.keys.Clear ();
		Input.mouseWentDown = false;
	}

	static void Send (string method) {
		foreach (MonoBehaviour b in All<MonoBehaviour> ())
			if (b.started && b.enabled)
				b.Call (method, null);
	}

	static void Resume (Predicate<Coroutine> ready) {
		foreach (Coroutine co in coroutines.ToArray ())
			if (ready (co))
				co.Step ();
	}

	static void Leave (GameObject g) {
		scene.Remove (g);
		coroutines.RemoveAll (co => co.owner.gameObject == g);
		foreach (Transform child in g.transform.children)
			Leave (child.gameObject);
	}

	/// <summary>OnMouseDown goes to the object whose non-trigger box holds the mouse (the smallest, where several
	/// do); OnMouseDrag and OnMouseUp follow to the same object.</summary>
	static void Mouse () {
		bool down = Input.mouseHeld;
		if (down && !held) {
			Input.mouseWentDown = true;
			Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			target = null;
			float smallest = float.MaxValue;
			foreach (Collider c in All<Collider> ()) {
				Vector3 d = p - Physics.Centre (c);
				if (c.enabled && !c.isTrigger && Math.Abs (d.x) <= c.size.x / 2 && Math.Abs (d.y) <= c.size.y / 2 && c.size.x * c.size.y < smallest) {
					smallest = c.size.x * c.size.y;
					target = c.gameObject;
				}
			}
			target?.SendMessage ("OnMouseDown");
		} else if (down && target != null) {
			target.SendMessage ("OnMouseDrag");
		} else if (!down && held && target != null) {
			target.SendMessage ("OnMouseUp");
			target = null;
		}
		held = down;
	}
}
