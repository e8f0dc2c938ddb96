using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example at its main menu with fresh player prefs and runs typed commands through its handler.
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Game.Start();
	}

	// Runs the commands and returns what they printed.
	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				Game.Command(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static Transform Player { get { return GameObject.FindWithTag("Player").transform; } }
	protected static Slider Health { get { return Find("Health").GetComponent<Slider>(); } }

	// From the menu into a level, unlocked for the test.
	protected static void StartLevel(int level)
	{
		PlayerPrefs.SetInt("UnlockLevel" + level, level);
		Run("click Play", "click L" + level, "click Start", "wait 0.1");
	}

	// Level n's zone lies 10 units ahead of its spawn point and its zombies to the right of it.
	protected static string WalkToZoneAndFaceZombies()
	{
		return Run("axis Vertical 1", "wait 1.6", "axis Vertical 0", "axis Mouse X 6", "axis Mouse X 0");
	}

	// Coroutines the behaviour has waiting in the engine stand-in.
	protected static int Coroutines(MonoBehaviour owner) { return Engine.routines.Count(r => r.owner == owner); }

	// Runs single frames until the condition holds, for at most the given seconds.
	protected static void WaitUntil(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 30 && !condition(); i++)
			Engine.Tick();
	}
}
