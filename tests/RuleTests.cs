/*
 * Drives a game scene through helper calls that spawn a creature, drag it, move the mouse and
 * advance time, then checks the creature's state string, its position and the objects the scene
 * leaves behind. Each test sets creature fields first so that the outcome it checks is decided.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules that the game's play rests on.</summary>
public class RuleTests {

	[Fact]
	public void AWalkingCreatureIdlesThenWalksOnAndTurnsBackWhenItsTimeComes () {
		cutie c = Game.Landed ();
		c.timeIdle = 0.5f;
		// A chance of 100 makes idle the expected state after one frame; clearing it at once means
		// the later walk can only come from timeIdle running out.
		c.probaIdleOver100 = 100;
		Loop.Frame ();
		Assert.Equal ("idle", c.currentState);
		c.probaIdleOver100 = 0;
		// The 0.4 and 0.2 steps straddle timeIdle of 0.5: still idle at 0.4, walking by 0.6.
		Game.Run (0.4f);
		Assert.Equal ("idle", c.currentState);
		Game.Run (0.2f);
		Assert.Equal ("walk", c.currentState);

		c.responsivity = 100;
		// Equal min and max fix the switch time at 3.
		c.timeSwitchAxisMin = c.timeSwitchAxisMax = 3;
		bool right = false, left = false;
		for (int i = 0; i < 175; i++) {
			float x = c.transform.position.x;
			Loop.Frame ();
			right |= c.transform.position.x > x;
			left |= c.transform.position.x < x;
		}
		Assert.True (right && left);
	}

	[Theory]
	[InlineData (0, -3.5f, 0, -3)]
	[InlineData (-4.5f, 0, -4, 0)]
	[InlineData (4.5f, 0, 4, 0)]
	[InlineData (0, 3.5f, 0, 3)]
	public void EachWallCatchesACreatureDraggedPastIt (float x, float y, float wallX, float wallY) {
		cutie c = Game.Landed ();
		Game.Drag (c, x, y);
		Loop.Frame ();
		Assert.Equal ("walk", c.currentState);
		Assert.Equal (wallX, c.transform.position.x, 3);
		Assert.Equal (wallY, c.transform.position.y, 3);
		Assert.NotNull (GameObject.Find ("poufChute"));
	}

	[Fact]
	public void AnInterestPointIsTakenOnlyByAWalkingCreatureAndNeverOnceWasted () {
		cutie c = Game.Landed (1);
		Game.Drag (c, 2, -2.5f);
		Game.Run (0.5f);
		Assert.Equal ("rapture", c.currentState);
		Game.Mouse (0, -1);
		// The point is marked wasted while the creature is held, so after release it must keep
		// walking.
		Game.Find<interest> ("food").isWasted = true;
		Game.Mouse (1.5f, -3.5f);
		Game.Release ();
		Assert.Equal ("walk", c.currentState);
		Game.Run (0.5f);
		Assert.Equal ("walk", c.currentState);
	}

	[Fact]
	public void TheDuckLeavesAFallingOrHeldCreatureAlone () {
		cutie c = Game.Room ();
		Assert.True (Game.RunUntil (() => Game.Count ("sound couac") == 1, 1));
		Assert.Equal ("fall", c.currentState);
		Assert.True (Game.RunUntil (() => c.currentState == "walk", 1));

		Game.Drag (c, 0, -1.5f);
		GameObject.Find ("duckie").transform.position = new Vector3 (1, -2, 0);
		Assert.True (Game.RunUntil (() => Game.Count ("sound couac") == 2, 1));
		Loop.Frame ();
		Assert.Equal ("rapture", c.currentState);
	}

	[Fact]
	public void ThePlaneGlitchIgnoresACallWhileOneRuns () {
		Game.Room ();
		glitch1_renderTexture plane = Game.Find<glitch1_renderTexture> ("glitchPlane");
		plane.glitch ();
		Game.Run (0.5f);
		// The later calls come 0.5 and 1.1 after the first.
		plane.glitch ();
		Game.Run (0.6f);
		plane.glitch ();
		Game.Run (0.5f);
		Assert.True (plane.renderer.enabled);
	}
}
