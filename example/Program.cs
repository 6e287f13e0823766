// Does the engine's part for the game: creates the scene's one object with App, then plays the commands read
// from standard input, one a line, on the engine stand-in.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		new GameObject("App").AddComponent<App>();
	}

	public static void Run(string line)
	{
		line = line.Trim();
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Engine.Run(seconds);
		else if (words[0] == "click")
		{
			if (!Engine.Click(arg))
				Console.WriteLine("nothing named " + arg + " is on screen");
		}
		else if (words[0] == "hold" && (arg == "left" || arg == "right"))
			Engine.Hold(Screen.width * (arg == "left" ? 0.25f : 0.75f));
		else if (line == "release")
			Engine.Release();
		else if (line == "hit")
			Engine.Trigger("HitCollision", "OnTriggerEnter");
		else if (line == "graze")
			Engine.Trigger("NearMissCollision", "OnTriggerExit");
		else if (line == "screen")
			Console.Write(Engine.Draw());
		else if (line != "")
			Console.WriteLine("unknown command: " + line + " (wait S, click NAME, hold left, hold right, release, hit, graze, screen)");
	}
}
