// The example plays the engine's part: it registers the two scenes, runs the frames on the stand-in
// and takes a player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	const string Help = "Commands: click NAME | slide NAME VALUE | axis NAME VALUE | hold NAME | release NAME | platform NAME | wait SECONDS | show | quit";

	public static void Main()
	{
		Start();
		Console.WriteLine("Main menu. " + Help);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Command(line);
	}

	// Loads the main menu, with no input held.
	public static void Start()
	{
		Engine.Scenes.Clear();
		Engine.Scenes.Add(("MainMenu", Scenes.MainMenu));
		Engine.Scenes.Add(("GamePlay", Scenes.GamePlay));
		Engine.Axes.Clear();
		Engine.Buttons.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Application.LoadLevel("MainMenu");
		Engine.Tick();
	}

	// Runs one command; every command but wait and show is followed by one frame.
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		string name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
		bool number = float.TryParse(words.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
		switch (words.FirstOrDefault())
		{
			case "click":
				Button button = GameObject.Find(rest)?.GetComponent<Button>();
				if (button != null && button.interactable)
					button.onClick.Invoke();
				else
					Console.WriteLine(rest + " can't be clicked");
				break;
			case "slide" when number && GameObject.Find(name)?.GetComponent<Slider>() != null:
				GameObject.Find(name).GetComponent<Slider>().value = value;
				break;
			case "axis" when number && words.Length > 2:
				Engine.Axes[name] = value;
				break;
			case "hold" when rest != "":
				Engine.Buttons.Add(rest);
				break;
			case "release":
				Engine.Buttons.Remove(rest);
				break;
			case "platform" when Enum.TryParse(rest, out RuntimePlatform platform):
				Application.platform = platform;
				break;
			case "wait" when number:
				Engine.Run(value);
				return;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine(Help);
				return;
		}
		Engine.Tick();
	}

	static void Show()
	{
		Console.WriteLine("Scene: " + Engine.Scenes[Application.loadedLevel].name);
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			if (o.GetComponent<Text>() != null)
				Console.WriteLine("  " + o.name + ": " + o.GetComponent<Text>().text);
			if (o.GetComponent<Slider>() != null)
				Console.WriteLine("  " + o.name + " = " + o.GetComponent<Slider>().value.ToString("0.0", CultureInfo.InvariantCulture));
			if (o.GetComponent<Button>() != null)
				Console.WriteLine("  [" + o.name + "]" + (o.GetComponent<Button>().interactable ? "" : " not interactable"));
		}
		GameObject player = GameObject.FindWithTag("Player");
		if (player == null)
			return;
		Vector3 view = GameObject.Find("AS_ActionCamera").transform.localEulerAngles;
		Console.WriteLine("Player at " + player.transform.position + ", view pitch " + view.x.ToString("0.0", CultureInfo.InvariantCulture) + " yaw " + view.y.ToString("0.0", CultureInfo.InvariantCulture));
		Console.WriteLine("Enemies left: " + Engine.Objects.Count(o => o.activeInHierarchy && o.GetComponent<DamangeManagerEnemy>() != null) + ", killed: " + GameManager.EnemysCount);
	}
}
