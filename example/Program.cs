// The host's part: loads the room, then runs the engine stand-in's loop on commands read from standard input.
using System;
using System.Globalization;
using UnityEngine;

static class Program {

	static void Main () {
		Scenes.Register ();
		Application.LoadLevel (0);
		// LoadLevel only records the level, so this first frame builds the room before any command
		// is read.
		Loop.Frame ();
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				// Each 0.02 s frame counts once, rounded: "wait 1" runs 50 frames and "wait 0.01"
				// runs none. The loop stops early once the game quits, and the status line is
				// printed either way.
				for (int i = 0; i < Math.Round (seconds / Time.deltaTime) && !Application.quitting; i++)
					Loop.Frame ();
				Console.WriteLine (Status ());
			} else if (words.Length == 3 && words [0] == "mouse" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				&& float.TryParse (words [2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
				Input.mousePosition = new Vector3 (x, y, 0);
			} else if (line == "down" || line == "up") {
				// The button stays held across frames until "up" comes.
				Input.mouseHeld = line == "down";
			} else if (words.Length == 2 && words [0] == "key" && Enum.TryParse (words [1], out KeyCode key) && Enum.IsDefined (key)) {
				// Enum.TryParse also takes numbers, so "key 0" gives Return. IsDefined turns away
				// a number with no member, such as "key 7".
				Input.keys.Add (key);
			} else if (line == "tear" && GameObject.Find ("cables") != null) {
				GameObject.Find ("cables").GetComponent<InteractiveCloth> ().isTeared = true;
			} else {
				Console.WriteLine ("usage: wait S | mouse X Y | down | up | key Return|KeypadEnter|Escape | tear");
			}
		}
	}

	/// <summary>
	/// The creature and glitch parts are added only while those objects exist, so the ending's line
	/// stops after fullscreen.
	/// </summary>
	static string Status () {
		string status = string.Format (CultureInfo.InvariantCulture, "t={0:F2} level={1} fullscreen={2}", Time.time, Application.loadedLevel, Screen.fullScreen);
		GameObject creature = GameObject.Find ("cutie");
		if (creature != null)
			status += " cutie=" + creature.GetComponent<cutie> ().currentState + " " + creature.transform.position;
		GameObject manager = GameObject.Find ("glitchManager");
		if (manager != null)
			status += " glitch=" + manager.GetComponent<glitchManager> ().probaGlitchOver100.ToString (CultureInfo.InvariantCulture);
		return status;
	}
}
