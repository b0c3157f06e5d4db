using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: loads the named scene (start_scene when none is named) and plays it from commands
/// typed one a line: frames N, click NAME, tap NAME, gui X Y, key left|right|none, axis H V, show,
/// quit.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Host.Start(args.Length > 0 ? args[0] : "start_scene");
		Console.WriteLine("Level: " + Application.loadedLevelName + ". Commands: frames N, click NAME, tap NAME, gui X Y, key left|right|none, axis H V, show, quit.");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string arg = words.Length > 1 ? words[1] : null;
			switch (words[0]) {
			case "frames":
				int count = arg == null ? 1 : int.Parse(arg);
				Host.Frames(count);
				Console.WriteLine("Ran " + count + " frames. Level: " + Application.loadedLevelName);
				break;
			case "click":
				Console.WriteLine(Host.Click(arg));
				break;
			case "tap":
				Console.WriteLine(Host.Tap(arg));
				break;
			case "gui":
				Console.WriteLine(Host.Gui(Number(arg), Number(words[2])));
				break;
			case "key":
				Engine.HoldKey(arg == "left" ? KeyCode.LeftArrow : arg == "right" ? KeyCode.RightArrow : (KeyCode?)null);
				Console.WriteLine("Holding " + (arg == "left" || arg == "right" ? arg : "no key") + ".");
				break;
			case "axis":
				Engine.SetAxis("Horizontal", Number(arg));
				Engine.SetAxis("Vertical", Number(words[2]));
				Console.WriteLine("Axes set.");
				break;
			case "show":
				Console.Write(Host.Show());
				break;
			case "quit":
				return;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
			}
		}
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
