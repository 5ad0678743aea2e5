// Example host: does the engine's part for the main menu. It makes the menu and calls Start, then runs
// one frame, Update then OnGUI, for each line of standard input: "esc" releases the back key,
// "click X Y" taps at X, Y (GUI pixels, origin top left), an empty line is a frame with no input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length == 2) {
			Screen.width = int.Parse(args[0]);
			Screen.height = int.Parse(args[1]);
		}
		MainMenuScript menu = new MainMenuScript();
		menu.Start();
		string line;
		int frame = 0;
		while (!Application.quitAsked && Application.levelAsked == null && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Input.releasedKey = line.Trim() == "esc" ? KeyCode.Escape : null;
			Input.click = words.Length == 3 && words[0] == "click" ? (float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)) : null;
			Console.WriteLine("frame " + ++frame + ": " + line);
			menu.Update();
			menu.OnGUI();
		}
		if (Application.levelAsked != null) {
			Console.WriteLine("The scene \"" + Application.levelAsked + "\" is not part of this project.");
		}
	}
}
