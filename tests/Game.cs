// Test helper: a fresh game (new process state) and the host's own commands.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>Loads a scene as a fresh start would, with the given level saved.</summary>
	public static void Start(string scene, int level = 1)
	{
		Fresh();
		PlayerPrefs.SetInt("Level", level);
		Load(scene);
	}

	/// <summary>A new process: nothing saved, no scene, no state left in the scripts' statics.</summary>
	public static void Fresh()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameManager._instance = null;
		GunSelection.backStatus = 0;
		MenuManager.Gunback = false;
		Scenes.Register();
	}

	/// <summary>Loads a scene and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.RunFrames(1, Program.Frame);
	}

	/// <summary>The menu after its loading screen, as a returning player with the given saved values sees it.</summary>
	public static MenuManager Menu(params (string key, int value)[] saved)
	{
		Fresh();
		foreach (var (key, value) in saved)
			PlayerPrefs.SetInt(key, value);
		Load("Main");
		Do("wait 4.1");
		return Script<MenuManager>();
	}

	/// <summary>The gun screen, reached from the menu through level 1.</summary>
	public static GunSelection Guns(params (string key, int value)[] saved)
	{
		Menu(saved);
		Do("MenuManager.playClick", "MenuManager.LevelSelect 1", "wait 1.1");
		return Script<GunSelection>();
	}

	/// <summary>A level as the gun screen starts it (the saved Level key), past the objective panel.</summary>
	public static GameManager Play(int level, params (string key, int value)[] saved)
	{
		Fresh();
		PlayerPrefs.SetInt("Stamina", 3);
		PlayerPrefs.SetInt("Level", level);
		foreach (var (key, value) in saved)
			PlayerPrefs.SetInt(key, value);
		Load("gameplay");
		Do("wait 0.5", "GameManager.Letsplayfunc");
		return Script<GameManager>();
	}

	/// <summary>What the game printed on standard output (ads, device lines) while the action ran.</summary>
	public static string Printed(Action action)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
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

	public static T Script<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	/// <summary>Runs host commands, one a line, and returns what came of the last.</summary>
	public static string Do(params string[] commands)
	{
		string result = "";
		foreach (string command in commands)
			result = Program.Run(command);
		return result;
	}

	/// <summary>What the player sees: the object and all above it are active.</summary>
	public static bool Shown(GameObject panel)
	{
		return panel.activeInHierarchy;
	}
}
