// Test helper: a fresh game (new process state) and the host's own commands.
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

	public static T Script<T>() where T : Object
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	/// <summary>Runs host commands, one a line, and returns what came of the last.</summary>
	public static string Do(params string[] commands)
	{
		string result = "";
		foreach (string command in commands)
			result = Program.Run(command);
		return result;
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
}
