/*
 * Shared driver for the tests: Start puts the engine, random seed and PlayerPrefs back to a known
 * state before loading a scene. The other methods run text commands and look up scene objects by
 * name.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as the player does: its scene builders and its commands.
public static class Play
{
	public static void Start(string scene = Scenes.Splash, int seed = 1)
	{
		Engine.Reset();
		// A fixed seed, 1 unless given, makes random choices repeat from run to run.
		Random.InitState(seed);
		PlayerPrefs.Path = null;
		PlayerPrefs.DeleteAll();
		Scenes.Start(scene);
	}

	public static void Do(params string[] commands) { foreach (string c in commands) Commands.Run(c, s => { }); }
	public static System.Collections.Generic.List<string> Texts()
	{
		var texts = new System.Collections.Generic.List<string>();
		foreach (GameObject go in Engine.Objects()) if (go.GetComponent<TextMesh>() != null && go.activeInHierarchy) texts.Add(go.GetComponent<TextMesh>().text);
		return texts;
	}
	public static TextMesh Text(string name) { return GameObject.Find(name).GetComponent<TextMesh>(); }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
