using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the scenes, loads MainScreen, runs the frames and takes the player's input
/// from standard input, one command a line, printing after each what the screen shows.
/// </summary>
public static class Host
{
	static bool registered;

	public static void Main()
	{
		Register();
		Application.LoadLevel("MainScreen");
		Frames(1);
		Console.WriteLine(Shows());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line);
			try { Command(line); }
			catch (Exception e) { Console.WriteLine("Cannot do '" + line + "': " + e.Message); }
			Console.WriteLine(Shows());
		}
		PlayerPrefs.Save();
	}

	public static void Register()
	{
		if (registered) return;
		registered = true;
		Engine.AddScene("MainScreen", Scenes.MainScreen);
		Engine.AddScene("ModeSelection", Scenes.Menu);
		Engine.AddScene("LevelSelection", Scenes.LevelSelection);
		Engine.AddScene("GamePlay", Scenes.GamePlay);
		Engine.AddScene("MainMenu", Scenes.Menu);
		Engine.AddScene("LevelStepper", Scenes.LevelStepper);
		Engine.AddScene("LevelObjectives", Scenes.LevelObjectives);
	}

	/// <summary>One command of the player's, then one frame, and one more when a scene loaded (wait N runs N).</summary>
	public static void Command(string line)
	{
		var word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch (word[0])
		{
			case "wait":
				Frames(int.Parse(word[1]));
				return;
			case "axis":
				CnInputManager.axes[word[1]] = Number(word[2]);
				break;
			case "touch":
			case "move":
				Input.SetTouch(int.Parse(word[1]), word[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved, new Vector2(Number(word[2]), Number(word[3])));
				break;
			case "lift":
				Input.SetTouch(int.Parse(word[1]), TouchPhase.Ended, Input.touches.First(t => t.fingerId == int.Parse(word[1])).position);
				break;
			case "mouse":
				Input.SetMouse(word[1] != "up", word.Length > 3 ? new Vector3(Number(word[2]), Number(word[3]), 0) : Input.mousePosition);
				break;
			case "escape":
				Input.PressKey(KeyCode.Escape);
				break;
			default:
				Tap(word[0], word.Skip(1).ToArray());
				break;
		}
		Frames(1);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			int loads = Engine.loads;
			Engine.Frame();
			if (Engine.loads != loads && !Engine.quit) Engine.Frame();
		}
	}

	/// <summary>Calls a public method on the scripts of the screen that define it, as a button wired to it would.</summary>
	public static void Tap(string method, params string[] args)
	{
		bool found = false;
		foreach (var script in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
		{
			var m = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null || script is hoMove) continue;
			found = true;
			Engine.Send(script, method, m.GetParameters().Select((p, i) => Argument(p.ParameterType, args[i])).ToArray());
		}
		if (!found) Console.WriteLine("No script on the screen has " + method + " with " + args.Length + " argument(s)");
	}

	static object Argument(Type type, string text)
	{
		if (type == typeof(int)) return int.Parse(text);
		if (type == typeof(float)) return Number(text);
		if (type == typeof(string)) return text;
		var go = Engine.objects.Where(g => g.name == text).OrderBy(g => g.activeInHierarchy ? 0 : 1).First();
		return type == typeof(GameObject) ? go : go.GetComponents<Component>().First(type.IsInstanceOfType);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>One line of what the screen shows: the scene, the open dialogs and panels, the rest of the screen's parts, the texts, and on the template level pickers each level's image and lock.</summary>
	public static string Shows()
	{
		Debug.Flush();
		var live = Engine.objects.Where(g => g.activeInHierarchy).ToList();
		var open = live.Where(g => g.name.EndsWith("Dialog") || g.name.EndsWith("Panel")).Select(g => g.name).ToList();
		var shown = live.Where(g => g.transform.parent != null && g.transform.parent.name == "Canvas" && !open.Contains(g.name) && g.GetComponent<Text>() == null).Select(g => g.name);
		var texts = live.SelectMany(g => g.GetComponents<Text>()).Select(t => t.name + " \"" + t.text.Replace("\n", " ") + "\"");
		var levels = (from g in Engine.objects where g.name == "Level_Locked" && g.transform.parent.gameObject.activeInHierarchy
			let image = g.transform.parent.GetComponent<Image>() let overlay = g.GetComponent<Image>()
			select g.transform.parent.name + (image != null && image.sprite != null ? " " + image.sprite.name : "") + (g.activeSelf && (overlay == null || overlay.enabled) ? " locked" : "")).ToList();
		return "[" + Application.loadedLevelName + (Time.timeScale == 0 ? ", time stopped" : "") + "] open: "
			+ (open.Count == 0 ? "none" : string.Join(", ", open)) + " | shows: " + string.Join(", ", shown) + " | " + string.Join(", ", texts)
			+ (levels.Count == 0 ? "" : " | levels: " + string.Join(", ", levels));
	}
}
