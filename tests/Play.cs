using System;
using System.IO;
using UnityEngine;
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
}
