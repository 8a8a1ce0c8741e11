using System;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, played through the example's room.</summary>
public class PlayTests {

	[Fact]
	public void TheCreatureFallsLandsOnTheFloorAndWalksAndThePuffFadesAway () {
		cutie c = Game.Room ();
		Assert.True (Game.RunUntil (() => c.currentState == "walk", 2));
		// The fall from y = 1 ends with a single wall hit. A y of -3 is the floor line, where the
		// floor box's top at -3.3 plus half the creature's 0.6 height places its centre.
		Assert.Equal (1, Game.Count ("wallcollision"));
		Assert.Equal (-3f, c.transform.position.y, 3);
		SpriteRenderer puff = Game.Find<SpriteRenderer> ("poufChute");
		// 0.9 s is 45 frames, after which the puff is fully faded and hidden.
		Game.Run (0.9f);
		Assert.Equal (0f, puff.color.a);
		Assert.False (puff.enabled);
		// After 10 more frames the puff is gone from the scene.
		Game.Run (0.2f);
		Assert.Null (GameObject.Find ("poufChute"));
	}

	[Fact]
	public void TheCreatureWalksRoundTheCornerOntoASideWallWithItsRigTurnedAndItsLegsFollowing () {
		cutie c = Game.Landed ();
		// Rising a metre above the floor means it has turned onto a side wall, whose line is x =
		// ±4.
		Assert.True (Game.RunUntil (() => c.transform.position.y > -2, 8));
		float side = c.transform.position.x;
		Assert.Equal (4f, Math.Abs (side), 3);
		Transform rig = GameObject.Find ("bestiole_rig").transform;
		// The rig's up points into the room: on the right wall, x = 4, it points along -x, hence
		// -sign(side).
		Assert.Equal (-Math.Sign (side), (rig.rotation * Vector3.up).x, 3);
		foreach (GameObject leg in Loop.scene.FindAll (g => g.name == "boutPatte")) {
			// The legs stay within 0.6 of the body on both axes.
			Assert.InRange (leg.transform.position.x - side, -0.6f, 0.6f);
			Assert.InRange (leg.transform.position.y - c.transform.position.y, -0.6f, 0.6f);
		}
		Assert.True (Game.Count ("sound footStep") > 5);
	}

	[Fact]
	public void AHeldCreatureIsThrownAndLandsOnTheWallItHits () {
		cutie c = Game.Landed ();
		Game.Drag (c, 0, 0);
		Assert.Equal ("rapture", c.currentState);
		Assert.Equal (1, Game.Count ("sound secouay"));
		// A 10-pixel nudge to the right just before release gives the throw its direction, and the
		// test expects it to end on the right wall at x = 4.
		Input.mousePosition += new Vector3 (10, 0, 0);
		Game.Release ();
		Assert.Equal ("fall", c.currentState);
		Assert.True (Game.RunUntil (() => c.currentState == "walk", 1));
		Assert.Equal (4f, c.transform.position.x, 3);
	}

	[Fact]
	public void TheCreatureEatsTheFoodItPassesAndTheFoodBreaks () {
		cutie c = Game.Landed (1);
		// Released just below the food at (2, -3), so the sensor's trigger box reaches it.
		Game.Drag (c, 1.5f, -3.5f);
		Game.Release ();
		Assert.Equal ("interest", c.currentState);
		Game.Run (3);
		Assert.Equal (1, Game.Count ("ACTION"));
		Assert.Equal (1, Game.Count ("sound nomnom"));
		Assert.Equal (1, Game.Count ("sound nom"));
		Assert.Equal (1, Game.Count ("sound foodBroken"));
		Assert.Equal ("idle", c.currentState);
		Transform food = GameObject.Find ("food").transform;
		Assert.True (food.GetComponent<interest> ().isWasted);
		Assert.False (food.Find ("graphics/resistance3").renderer.enabled);
		Assert.True (food.Find ("graphics_broken/resistance3").renderer.enabled);
		Assert.True (food.GetComponentsInChildren<ParticleSystem> () [0].isPlaying);
		// In a fresh room a single break, of a point or of the cables, leaves the chance at 7.
		Assert.Equal (7f, Game.Find<glitchManager> ("glitchManager").probaGlitchOver100);
	}

	[Fact]
	public void TheFanBlowsTheCreatureOffItsWallOntoAnotherAndBreaks () {
		cutie c = Game.Landed (1);
		// This is next to the fan at (-4, 1) on the left wall.
		Game.Drag (c, -4.5f, 0.6f);
		Game.Release ();
		Assert.Equal ("interest", c.currentState);
		Assert.True (Game.RunUntil (() => c.currentState == "fall", 3));
		Assert.Equal (1, Game.Count ("sound fanBroken"));
		Assert.True (Game.RunUntil (() => c.currentState == "walk", 2));
		// Blown off the left wall, the creature lands on the right wall.
		Assert.Equal (4f, c.transform.position.x, 3);
		Assert.True (Game.Count ("sound aaa") >= 1);
		Transform fan = GameObject.Find ("fan").transform;
		Assert.True (fan.Find ("graphics/cadre_ventilateur/ventilateur_broken").renderer.enabled);
		Assert.Equal (7f, Game.Find<glitchManager> ("glitchManager").probaGlitchOver100);
	}

	[Fact]
	public void TheThrownDuckQuacksAndSurprisesAWalkingCreatureNearby () {
		cutie c = Game.Landed ();
		duckie duck = Game.Find<duckie> ("duckie");
		// The duck is dropped 1.5 right of the creature at y = -2.
		Game.Drag (duck, c.transform.position.x + 1.5f, -2);
		Game.Release ();
		Assert.True (Game.RunUntil (() => c.currentState == "surprise", 1));
		Assert.Equal (2, Game.Count ("sound couac"));
		// 0.5 s is the surprise clip's length, whose endSurprise event ends the surprise.
		Game.Run (0.5f);
		Assert.Equal ("walk", c.currentState);
	}

	[Fact]
	public void AtTheTopOfTheGlitchScaleTheRoomGlitchesEveryFrameAndTheEndingLoads () {
		Game.Room ();
		Game.Find<glitchManager> ("glitchManager").probaGlitchOver100 = 100;
		// 0.1 s is 5 frames, and at a chance of 100 each frame glitches once, giving 5 glitch
		// sounds.
		Game.Run (0.1f);
		Assert.Equal (5, Game.Count ("sound glitch1") + Game.Count ("sound glitch2"));
		Assert.True (Game.Find<Renderer> ("glitchPlane").enabled || Game.Find<Renderer> ("glitchGlass").enabled
			|| Camera.main.GetComponent<Vignetting> ().chromaticAberration > 0);
		// At 8.0 s the room is still loaded; by 8.2 s the ending is.
		Game.Run (7.9f);
		Assert.Equal (0, Application.loadedLevel);
		Game.Run (0.2f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.NotNull (Camera.main.GetComponent<endcam> ());
	}

	[Fact]
	public void TornCablesSparkAndGlitchOnce () {
		Game.Room ();
		Game.Find<InteractiveCloth> ("cables").isTeared = true;
		// The tear is picked up within 5 frames.
		Game.Run (0.1f);
		Assert.Equal (1, Game.Count ("teared"));
		Assert.Equal (1, Game.Count ("sound tear"));
		Assert.True (Game.Find<ParticleSystem> ("cable_sparks").isPlaying);
		Game.Run (2);
		Assert.True (Game.Count ("sound crackle") >= 1);
		// Two seconds later there is still one "teared" line, so the tear is handled once.
		Assert.Equal (1, Game.Count ("teared"));
		Assert.Equal (7f, Game.Find<glitchManager> ("glitchManager").probaGlitchOver100);
	}

	[Fact]
	public void KeysSetFullScreenReloadTheRoomAndLeaveTheEnding () {
		cutie first = Game.Room ();
		// Each key goes through a frame before the next is pressed.
		Input.keys.Add (KeyCode.Return);
		Loop.Frame ();
		Assert.True (Screen.fullScreen);
		// Escape in the room reloads it, which gives a new creature.
		Input.keys.Add (KeyCode.Escape);
		Loop.Frame ();
		Assert.NotSame (first, Game.Find<cutie> ("cutie"));
		// LoadLevel waits for the end of the frame, hence the frame after it.
		Application.LoadLevel (2);
		Loop.Frame ();
		// KeypadEnter in the ending returns to level 0.
		Input.keys.Add (KeyCode.KeypadEnter);
		Loop.Frame ();
		Assert.Equal (0, Application.loadedLevel);
		Application.LoadLevel (2);
		Loop.Frame ();
		// Escape in the ending quits.
		Input.keys.Add (KeyCode.Escape);
		Loop.Frame ();
		Assert.True (Application.quitting);
	}

	[Fact]
	public void TheIntroPlaysThenTheAmbientLoopTakesOverForGood () {
		Game.Room ();
		AudioSource music = Game.Find<AudioSource> ("mainSound");
		// 4.9 s is just short of the 5 s intro.
		Game.Run (4.9f);
		Assert.Equal ("intro", music.clip.name);
		Assert.True (music.isPlaying);
		// 20 s spans two lengths of the 10 s ambient clip, yet it is played only once and keeps
		// looping.
		Game.Run (20);
		Assert.Equal (1, Game.Count ("sound ambient"));
		Assert.Equal ("ambient", music.clip.name);
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void TheCameraGlitchHidesItsCameraForAWhile () {
		Game.Room ();
		Game.Find<camGlitch> ("toRender").glitch ();
		Camera cam = Game.Find<Camera> ("toRender");
		// The camera is hidden at 1.1 s and shown again by 1.3 s.
		Game.Run (1.1f);
		Assert.False (cam.enabled);
		Game.Run (0.2f);
		Assert.True (cam.enabled);
	}
}
