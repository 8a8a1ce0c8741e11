using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Loads the example's room and plays it through the stand-in's loop as a player would.</summary>
static class Game {
	public static StringWriter output;

	public static cutie Room () {
		Scenes.Register ();
		Screen.fullScreen = false;
		Application.quitting = false;
		Input.mouseHeld = false;
		Application.LoadLevel (0);
		Loop.Frame ();
		output = new StringWriter ();
		Console.SetOut (output);
		Loop.Frame ();
		return GameObject.Find ("cutie").GetComponent<cutie> ();
	}

	/// <summary>A room whose creature has landed and walks on without idling or turning; with accuracy 1 it takes
	/// every interest point it passes, and by default none.</summary>
	public static cutie Landed (float accuracy = float.MaxValue) {
		cutie c = Room ();
		c.probaIdleOver100 = 0;
		c.timeSwitchAxisMin = c.timeSwitchAxisMax = 1000;
		Find<checkIfInterest> ("sensor").accuracy = accuracy;
		Assert.True (RunUntil (() => c.currentState == "walk", 2));
		return c;
	}

	public static T Find<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }

	public static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds / Time.deltaTime); i++)
			Loop.Frame ();
	}

	public static bool RunUntil (Func<bool> done, float seconds) {
		for (int i = 0; i < seconds / Time.deltaTime && !done (); i++)
			Loop.Frame ();
		return done ();
	}

	/// <summary>Moves the mouse over a point of the room and runs a frame.</summary>
	public static void Mouse (float x, float y) {
		Input.mousePosition = new Vector3 (400 + x * 60, 300 + y * 60, 0);
		Loop.Frame ();
	}

	/// <summary>Presses the button on the object, drags it to (x, y) and holds it there.</summary>
	public static void Drag (Component thing, float x, float y) {
		Mouse (thing.transform.position.x, thing.transform.position.y);
		Input.mouseHeld = true;
		Loop.Frame ();
		Mouse (x, y);
	}

	public static void Release () {
		Input.mouseHeld = false;
		Loop.Frame ();
	}

	/// <summary>How many times the game has printed this line.</summary>
	public static int Count (string line) { return Array.FindAll (output.ToString ().Split ('\n'), l => l == line).Length; }
}
