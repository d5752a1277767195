// The start: builds the endless or the levels scene, then plays it by commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	const string Usage = "commands: tap NAME | wait SECONDS | slide X [Y] | key NAME | look";

	public static int Main (string[] args) {
		// Only endless or levels is accepted; anything else prints usage and exits with 2.
		string which = args.Length > 0 ? args [0] : "";
		if (which != "endless" && which != "levels") {
			Console.WriteLine ("usage: dotnet run --project example -- endless|levels, then " + Usage);
			return 2;
		}
		Scene scene = which == "endless" ? Scene.Endless () : Scene.Levels ();
		string line;
		// The loop ends at end of input or once Host.QuitRequested is set.
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			// This splits the line into the command and the rest, at most two parts; a blank line
			// gives no words.
			string[] words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = words.Length > 1 ? words [1].Trim () : "";
			// Words that do not parse become NaN, so "slide 3.5 -2" gives [3.5, -2] while "slide
			// left" gives [NaN] and fails allNumbers.
			float[] numbers = arg.Split (' ', StringSplitOptions.RemoveEmptyEntries)
				.Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
			bool allNumbers = !numbers.Any (float.IsNaN);
			KeyCode key;
			if (words.Length == 0) {
				continue;
			} else if (words [0] == "tap" && arg != "") {
				string refused = scene.Tap (arg);
				if (refused != null) {
					Console.WriteLine (refused);
				}
			} else if (words [0] == "wait" && numbers.Length == 1 && allNumbers) {
				Host.Run (numbers [0]);
			} else if (words [0] == "slide" && (numbers.Length == 1 || numbers.Length == 2) && allNumbers) {
				Console.WriteLine (scene.Slide (numbers [0], numbers.Length == 2 ? numbers [1] : null));
			} else if (words [0] == "key" && Enum.TryParse (arg, true, out key)) {
				Host.Press (key);
				Host.Frame ();
			} else if (words [0] == "look") {
				Console.WriteLine (scene.Look ());
			} else {
				// Any unknown command, or a command with bad arguments, lands here.
				Console.WriteLine (Usage);
			}
		}
		return 0;
	}
}
