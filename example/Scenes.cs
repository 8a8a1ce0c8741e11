// The host's part: builds in code the two scenes that the scripts expect, in place of the engine's scene files.
// Art and sound are missing: clips, meshes and textures are blank placeholders with a name.
using UnityEngine;

public static class Scenes {

	public static void Register () {
		// Levels 0 and 2 are the only ones given builders.
		Application.levels [0] = Room;
		Application.levels [2] = Ending;
	}

	static GameObject Make (string name, float x = 0, float y = 0, GameObject parent = null) {
		var g = new GameObject (name);
		// The parent is set before the position, so x and y are world coordinates even under a
		// moved parent.
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	static void Box (GameObject g, float width, float height, bool trigger = false, float centreX = 0, float centreY = 0) {
		Collider c = g.AddComponent<Collider> ();
		c.size = new Vector3 (width, height, 1);
		c.center = new Vector3 (centreX, centreY, 0);
		c.isTrigger = trigger;
	}

	/// <summary>Both scenes' "Main Camera", looking at the room from in front.</summary>
	static GameObject MainCamera () {
		GameObject cam = Make ("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();
		return cam;
	}

	static AudioClip Sound (string name, float length = 0.5f) { return new AudioClip { name = name, length = length }; }

	/// <summary>A clip whose events come evenly spaced, the last at its end.</summary>
	static AnimationClip Clip (float length, params string[] functions) {
		var clip = new AnimationClip { length = length, events = new AnimationEvent [functions.Length] };
		for (int i = 0; i < functions.Length; i++)
			clip.events [i] = new AnimationEvent { time = length * (i + 1) / functions.Length, functionName = functions [i] };
		return clip;
	}

	static void Graphic (GameObject parent, string path, bool shown) {
		foreach (string name in path.Split ('/'))
			parent = parent.transform.Find (name)?.gameObject ?? Make (name, parent.transform.position.x, parent.transform.position.y, parent);
		// Only the last object of the path gets a Renderer.
		parent.AddComponent<Renderer> ().enabled = shown;
	}

	static void InterestPoint (string name, float x, float y) {
		bool food = name == "food";
		GameObject g = Make (name, x, y);
		g.tag = "interestPoint";
		Box (g, 0.5f, 0.5f, true);
		interest i = g.AddComponent<interest> ();
		// Any name but "food", here "fan", makes a "ventilo" point. The break sound is then
		// "foodBroken" or "fanBroken".
		i.typeOfInterest = food ? "food" : "ventilo";
		i.sounds = new[] { Sound (name + "Broken") };
		Make ("particles", x, y, g).AddComponent<ParticleSystem> ().playOnAwake = false;
		Graphic (g, food ? "graphics/resistance3" : "graphics/cadre_ventilateur/ventilateur", true);
		// The broken graphic starts hidden.
		Graphic (g, food ? "graphics_broken/resistance3" : "graphics/cadre_ventilateur/ventilateur_broken", false);
	}

	public static void Room () {
		GameObject cam = MainCamera ();
		cam.AddComponent<AudioSource> ();
		cam.AddComponent<Vignetting> ();
		cam.AddComponent<aberrationGlitch> ();
		GameObject toRender = Make ("toRender");
		// This second camera has no MainCamera tag, so Camera.main stays the "Main Camera".
		toRender.AddComponent<Camera> ();
		toRender.AddComponent<camGlitch> ();

		// The floor, the left and right walls and the ceiling lie on these lines; their boxes lie just outside.
		var walls = new Transform [4];
		// Worked for the floor: its box centre is at y = -3.8 and spans -4.3 to -3.3. The
		// creature's 0.6-high box therefore rests with its centre at -3, on the line. The side
		// walls do the same at x = ±4.
		float[] x = { 0, -4, 4, 0 }, y = { -3, 0, 0, 3 }, width = { 10, 1, 1, 10 }, height = { 1, 8, 8, 1 };
		float[] centreX = { 0, -0.8f, 0.8f, 0 }, centreY = { -0.8f, 0, 0, 0.8f };
		for (int i = 0; i < 4; i++) {
			GameObject wall = Make (i.ToString (), x [i], y [i]);
			wall.tag = "wall";
			Box (wall, width [i], height [i], false, centreX [i], centreY [i]);
			walls [i] = wall.transform;
		}

		GameObject pouf = Make ("poufChute");
		pouf.AddComponent<SpriteRenderer> ();
		pouf.AddComponent<fade> ();
		pouf.AddComponent<ParticleSystem> ();
		pouf.AddComponent<particleDestroyAfterPlay> ();
		// With the puff out of the scene, GameObject.Find misses it, but c.poufChute still refers
		// to it.
		Loop.scene.Remove (pouf);

		GameObject body = Make ("cutie", 0, 1);
		cutie c = body.AddComponent<cutie> ();
		c.walls = walls;
		c.poufChute = pouf.transform;
		c.footStep = Sound ("footStep");
		c.nomnom = Sound ("nomnom");
		c.nom = Sound ("nom");
		c.aaa = Sound ("aaa");
		c.secouay = Sound ("secouay");
		body.AddComponent<Rigidbody> ();
		Box (body, 0.6f, 0.6f);
		body.AddComponent<AudioSource> ();
		// The rig sits under a holder named "GameObject" that carries rotateAccordingly, so
		// turning the holder turns the rig with it.
		GameObject rig = Make ("bestiole_rig", 0, 1, Make ("GameObject", 0, 1, body));
		rig.transform.parent.gameObject.AddComponent<rotateAccordingly> ();
		Animator animator = rig.AddComponent<Animator> ();
		// Keys are Animator parameter names, and a parameter with no clip here plays nothing.
		// Event functions are sent to the rig, which carries animEvents.
		animator.clips ["isWalking"] = Clip (0.5f, "playFootStep");
		animator.clips ["eat"] = Clip (1f, "playNomnom", "playNom", "endEat");
		animator.clips ["ventilo"] = Clip (1f, "endVentilo");
		animator.clips ["surprise"] = Clip (0.5f, "endSurprise");
		animator.clips ["expulsion"] = Clip (0.5f, "playAaa");
		rig.AddComponent<animEvents> ();
		GameObject sensor = Make ("sensor", 0, 1, body);
		// The sensor's 1.5 box meets a 0.5 point once both axis gaps between their centres fall
		// under 1 unit. The body's own box needs them under 0.55.
		Box (sensor, 1.5f, 1.5f, true);
		sensor.AddComponent<checkIfInterest> ();
		// The two legs are not parented to the body.
		Make ("boutPatte", -0.3f, 0.7f).AddComponent<boutPattes> ();
		Make ("boutPatte", 0.3f, 0.7f).AddComponent<boutPattes> ();
		Make ("cutieSounds").AddComponent<AudioSource> ();
		Make ("accentuation");

		GameObject manager = Make ("glitchManager");
		manager.AddComponent<glitchManager> ().glitchSounds = new[] { Sound ("glitch1"), Sound ("glitch2") };
		manager.AddComponent<AudioSource> ();
		GameObject plane = Make ("glitchPlane");
		plane.AddComponent<glitch1_renderTexture> ().meshes = new[] { new Mesh { name = "shard1" }, new Mesh { name = "shard2" } };
		plane.AddComponent<MeshFilter> ();
		plane.AddComponent<Renderer> ().enabled = false;
		GameObject glass = Make ("glitchGlass");
		glass.AddComponent<glassGlitch> ().normals = new[] { new Texture2D { name = "normal1" }, new Texture2D { name = "normal2" } };
		glass.AddComponent<Renderer> ();

		GameObject duck = Make ("duckie", -2, 0);
		duck.AddComponent<duckie> ().couac = Sound ("couac");
		duck.AddComponent<Rigidbody> ();
		Box (duck, 0.4f, 0.4f);

		// Seven food points and seven fans round the walls: breaking them all, and the cables, takes the glitch
		// chance past 100.
		float[,] points = { { 2, -3 }, { -1.5f, -3 }, { 4, -2 }, { 3, 3 }, { -1, 3 }, { -4, -0.5f }, { -4, 2.5f },
			{ -4, 1 }, { -3, -3 }, { 3.5f, -3 }, { 4, 1 }, { 1, 3 }, { -3, 3 }, { -4, -2 } };
		// The first seven points are food and the rest are fans.
		for (int p = 0; p < 14; p++)
			InterestPoint (p < 7 ? "food" : "fan", points [p, 0], points [p, 1]);

		GameObject cable = Make ("cables");
		cable.AddComponent<InteractiveCloth> ();
		cable.AddComponent<cables> ().sound = Sound ("tear");
		GameObject sparks = Make ("cable_sparks");
		sparks.AddComponent<ParticleSystem> ().playOnAwake = false;
		sparks.AddComponent<AudioSource> ();
		sparks.AddComponent<playSoundOnStart> ().sound = Sound ("crackle");

		GameObject music = Make ("mainSound");
		AudioSource source = music.AddComponent<AudioSource> ();
		source.clip = Sound ("intro", 5f);
		// Play prints "sound intro" while the room is being built.
		source.Play ();
		music.AddComponent<mainSoud> ().ambientLoop = Sound ("ambient", 10f);
	}

	public static void Ending () {
		// The ending holds only a camera with endcam, whose keys lead back to the room or quit.
		MainCamera ().AddComponent<endcam> ();
	}
}
