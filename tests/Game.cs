// Test helper: a fresh game (new process state) and the host's own commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>Loads a scene as a fresh start would, with the given level saved.</summary>
	public static void Start(string scene, int level = 1)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameManager._instance = null;
		GunSelection.backStatus = 0;
		MenuManager.Gunback = false;
		PlayerPrefs.SetInt("Level", level);
		Scenes.Register();
		Engine.LoadScene(scene);
		Engine.RunFrames(1, Program.Frame);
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
