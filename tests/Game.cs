using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using Billing;
using CyleLio;
using UnityEngine;

// The game is one scene with static state: the tests take turns.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example starts it, on a new scene, and plays the example's commands. FontFactory
// holds 20 fonts, so the tests start it fewer times than that.
static class Game
{
	static StringWriter output = new StringWriter();

	static Game() { Console.SetOut(output); }

	// An empty scene and what a new process of the game starts with.
	public static void Reset()
	{
		Engine.LoadLevel(0);
		PlayerPrefs.DeleteAll();
		((IList)typeof(AdFactory).GetField("adConfigs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		AdFactory.shouldRemoveAds = false;
		AudioListener.volume = 1f;
		Store.SetPaid(IAPProducts.NoAds, false);
	}

	// Gives what starting printed.
	public static string Start(params (string key, int value)[] prefs)
	{
		Reset();
		foreach (var pref in prefs)
			PlayerPrefs.SetInt(pref.key, pref.value);
		return Output(() => { Program.Start(); Program.Run("wait 2"); });
	}

	// A player who has seen the tutorial, in a run.
	public static void StartRun(params (string key, int value)[] prefs)
	{
		Start(prefs.Append(("seenTutorial", 1)).ToArray());
		Play("click PlayBtn");
	}

	// What the game and the stand-ins print while it runs.
	public static string Output(Action action)
	{
		output.GetStringBuilder().Clear();
		action();
		return output.ToString();
	}

	public static string Play(params string[] commands) => Output(() => Array.ForEach(commands, Program.Run));

	public static string Screen() => Play("screen");

	// The screens seen over that many seconds, a look every quarter second.
	public static string Watch(float seconds)
	{
		string seen = "";
		for (float t = 0; t < seconds; t += 0.25f)
			seen += Play("wait 0.25", "screen");
		return seen;
	}
}
