using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The game keeps state in statics across scenes, as Unity games do, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as a player does, through the start's scenes and commands, from a clean save folder.
static class Game
{
	// A new start: a clean save folder, the statics a new process has, and the main menu.
	public static string Start()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Engine.quit = false;
		roller.adcount = 0;
		roller.fastcountdown = 10f;
		settings.soundenabled = true;
		return Capture(Program.Open);
	}

	// A new start that goes through the tutorial into the run; before runs on the main menu.
	public static string Level1(Action before = null)
	{
		Start();
		before?.Invoke();
		return Run("click levelDecider", "wait 12", "click playbuttonfn");
	}

	public static string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Program.Run));

	// Frames until done, at most ten minutes of them, and what they printed.
	public static string Until(Func<bool> done)
	{
		string seen = "";
		for (int frames = 0; !done(); frames++)
		{
			Xunit.Assert.True(frames < 30000, "still waiting");
			seen += Run("wait 0.02");
		}
		return seen;
	}

	public static string Collect()
	{
		Until(() => All("coin(Clone)").Length > 0);
		return Run("hit coin(Clone)");
	}

	// Falls off the track and waits for the game-over screen.
	public static string Die() => Run("fall") + Until(() => Application.loadedLevelName != "level1");

	public static string Capture(Action action)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

	public static string Sprite(string name) => GameObject.Find(name).GetComponent<Image>().overrideSprite.name;

	public static Vector3 At(string name) => GameObject.Find(name).transform.position;

	public static GameObject[] All(string name) => Engine.objects.Where(o => o.activeSelf && o.name == name).ToArray();

	public static void Save(string file, int value) => ES2.Save(value, file + "?encrypt=true&password=SAVE_PASSWORD");

	public static int Saved(string file) => ES2.Load<int>(file + "?encrypt=true&password=SAVE_PASSWORD");
}
