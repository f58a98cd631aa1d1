// The start: plays the Unity player's part, on the platform given by --platform (IPhonePlayer, Android; by
// default this machine's). It registers the scenes and resources, loads the splash scene,
// then runs frames and takes commands from stdin, one a line, until `quit` or the end of input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = Environment.GetEnvironmentVariable("ALRILIO_PREFS") ?? "alrilio.prefs";
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] == "--prefs") prefs = args[i + 1];
			else if (args[i] == "--platform") Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
		PlayerPrefs.Path = prefs;
		Engine.Output += Console.WriteLine;
		Scenes.Start();
		Console.WriteLine("commands: wait SECONDS | key KEYCODE | click NAME | down [NAME] | move X Y | up | show | quit");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try { if (!Commands.Run(line, Console.WriteLine)) break; }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
		PlayerPrefs.Save();
		return 0;
	}
}

// The player's commands; tests drive the game through the same calls.
public static class Commands
{
	public const float FrameTime = 1f / 60;

	public static bool Run(string line, Action<string> print)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "quit": return false;
			case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Frame(FrameTime); break;
			case "click": Click(words[1]); break;
			case "down": if (words.Length > 1) Input.PointAt(Clickable(words[1])); else Input.PointAt(Input.mousePosition); Input.PressMouse(); Engine.Frame(FrameTime); break;
			case "move": Move(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			case "up": Input.ReleaseMouse(); Engine.Frame(FrameTime); break;
			case "show": foreach (string s in Show()) print(s); break;
			default: print("? unknown command: " + words[0]); break;
		}
		return true;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.QuitRequested; i++) Engine.Frame(FrameTime);
	}

	public static void Click(string name)
	{
		Input.PointAt(Clickable(name));
		Input.PressMouse();
		Engine.Frame(FrameTime);
		Input.ReleaseMouse();
		Engine.Frame(FrameTime);
	}

	// The pointer moves to world X,Y from the camera's centre.
	public static void Move(float x, float y)
	{
		Camera cam = Camera.main;
		Input.PointAt(cam.WorldToScreenPoint(cam.transform.position + new Vector3(x, y, 10)));
		Engine.Frame(FrameTime);
	}

	// The named object a player can touch: active, with a collider on; of several, the one nearest the view.
	public static GameObject Clickable(string name)
	{
		GameObject best = null;
		Vector3 eye = Camera.main.transform.position;
		foreach (GameObject go in Engine.Objects())
			if (go.name == name && go.activeInHierarchy && go.collider != null && go.collider.enabled
				&& (best == null || Vector2.Distance(go.transform.position, eye) < Vector2.Distance(best.transform.position, eye))) best = go;
		if (best == null) throw new ArgumentException("nothing to touch named " + name);
		return best;
	}

	public static System.Collections.Generic.List<string> Show()
	{
		var lines = new System.Collections.Generic.List<string>();
		foreach (GameObject go in Engine.Objects())
		{
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null && go.activeInHierarchy && t.text != "") lines.Add(go.name + ": " + t.text.Replace("\n", "\\n"));
		}
		return lines;
	}
}
