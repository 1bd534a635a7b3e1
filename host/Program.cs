// The host example: loads "Main", runs the frames, and reads the player's commands from standard
// input, one a line, printing what came of each. Saved values live in PlayerPrefs.txt in the
// directory it is started from, loaded at start and written when the run ends.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public const float Frame = 1f / 30;
	const string PrefsFile = "PlayerPrefs.txt";

	public static void Main()
	{
		PlayerPrefs.Load(PrefsFile);
		Scenes.Register();
		Engine.LoadScene("Main");
		Engine.RunFrames(1, Frame);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
		PlayerPrefs.Save(PrefsFile);
	}

	/// <summary>Carries out one command and says what came of it.</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		try
		{
			return Command(words, numbers);
		}
		catch (Exception e)
		{
			return "error: " + (e.InnerException ?? e).Message;
		}
	}

	static string Command(string[] words, float[] numbers)
	{
		switch (words[0])
		{
			case "wait":
				Frames((int)Math.Round(numbers[0] * 30));
				return "waited " + words[1] + " s, scene " + Engine.ActiveScene;
			case "show":
				return Show();
			case "move":
				GameObject.Find("FPS Main").transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
				return "player at " + GameObject.Find("FPS Main").transform.position;
			case "shoot":
				GameObject target = GameObject.Find(words[1]);
				if (target == null || target.GetComponent<BreakableObject>() == null)
					return "missed: nothing named " + words[1];
				target.GetComponent<BreakableObject>().ApplyDamage(words.Length > 2 ? numbers[1] : 100);
				Frames(1);
				return "hit " + words[1];
			default:
				return Press(words[0], words.Length > 1 ? words[1] : null);
		}
	}

	/// <summary>Runs the frames; a scene loaded in the last one also gets its first frame, as the player would see it.</summary>
	static void Frames(int count)
	{
		string scene = Engine.ActiveScene;
		Engine.RunFrames(count, Frame);
		if (Engine.ActiveScene != scene)
			Engine.RunFrames(1, Frame);
	}

	/// <summary>A button press: the public method of the active component of that class.</summary>
	static string Press(string command, string argument)
	{
		string[] parts = command.Split('.');
		Type type = parts.Length == 2 ? typeof(MenuManager).Assembly.GetType(parts[0]) : null;
		if (type == null)
			return "unknown command: " + command;
		MethodInfo method = type.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
		UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type);
		if (method == null || target == null)
			return "no active " + command + " in scene " + Engine.ActiveScene;
		object[] args = method.GetParameters().Length == 1 ? new object[] { int.Parse(argument ?? "0") } : null;
		method.Invoke(target, args);
		Frames(1);
		return "pressed " + command + (args != null ? " " + args[0] : "");
	}

	/// <summary>What the player sees: the scene, the active UI with its texts, the saved settings.</summary>
	public static string Show()
	{
		StringBuilder view = new StringBuilder("scene " + Engine.ActiveScene + "\n");
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas != null)
			ShowTree(canvas.transform, 1, view);
		GameObject player = GameObject.Find("FPS Main");
		if (player != null)
		{
			Slider health = GameObject.FindGameObjectWithTag("SliderPK").transform.GetChild(0).GetComponent<Slider>();
			view.Append("player " + player.transform.position + " health " + health.value.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
			foreach (GameObject animal in GameObject.FindGameObjectsWithTag("Animal").Concat(GameObject.FindGameObjectsWithTag("NotHit")))
				view.Append("  " + animal.tag + " " + animal.name + " " + animal.transform.position + " " + animal.GetComponent<Animation>()?.clipName + "\n");
		}
		view.Append("saved " + string.Join(" ", Engine.SavedPrefs.Select(p => p.Key + "=" + p.Value)));
		return view.ToString();
	}

	static void ShowTree(Transform node, int depth, StringBuilder view)
	{
		foreach (GameObject child in ActiveChildren(node))
		{
			Text text = child.GetComponent<Text>();
			Image image = child.GetComponent<Image>();
			GameObject[] inner = ActiveChildren(child.transform);
			// Plain marks (a lock, a selection) stand on their object's line.
			bool marks = inner.Length > 0 && inner.All(m => m.GetComponent<Text>() == null && ActiveChildren(m.transform).Length == 0);
			view.Append(new string(' ', depth * 2) + child.name + (text != null ? ": " + text.text : "")
				+ (image != null && image.enabled ? " " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") + (marks ? " [" + string.Join(", ", inner.Select(m => m.name)) + "]" : "") + "\n");
			if (!marks)
				ShowTree(child.transform, depth + 1, view);
		}
	}

	static GameObject[] ActiveChildren(Transform node)
	{
		return Enumerable.Range(0, node.childCount).Select(i => node.GetChild(i).gameObject).Where(c => c.activeSelf).ToArray();
	}
}
