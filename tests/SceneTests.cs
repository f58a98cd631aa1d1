/*
 * Checks scene flow from a fresh start. The splash plays its sound and hands over to the menu
 * within two and a half seconds, and stage 1 launched from the menu opens the game with its title
 * and 28 * 3 dirt road tiles.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void SplashGivesWayToTheMenu()
	{
		Play.Start();
		PlayerPrefs.SetInt("Sound", 1);
		Play.Do("wait 1");
		Assert.Equal(Scenes.Splash, Engine.SceneName);
		Assert.Contains("SplashScreen", AudioSource.Played);
		Play.Do("wait 1.5");
		Assert.Equal(Scenes.Menu, Engine.SceneName);
		Assert.Null(GameObject.Find("LoadingScreen(Clone)"));
		Assert.Equal(5f, Camera.main.orthographicSize);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StageOneStartsFromTheMenuWithItsTitleAndRoad()
	{
		Play.Start(Scenes.Menu);
		Play.Do("wait 1", "click StageBtn", "wait 1", "click World1", "wait 1", "click 01Btn", "wait 1", "click PlayBtn", "wait 0.5");
		Assert.Equal(Scenes.Game, Engine.SceneName);
		Assert.Equal("Stage 1: A New Hope", Play.Text("ExpanderText(Clone)").text);
		int dirt = 0;
		foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Road")) if (tile.name == "DirtBlock(Clone)") dirt++;
		Assert.Equal(28 * 3, dirt);
		Assert.Empty(Engine.Errors);
	}
}
