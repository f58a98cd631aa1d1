// The player's scenes: a builder for each scene the code loads (the splash scene, "MenuScene", "GameScene")
// and the Resources the scripts load, creating only the objects, values and wiring the scripts need.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// LoadLevel throws for any name that is not registered, so once Register has run these three
	/// are the only scene names it accepts.
	/// </summary>
	public const string Splash = "SplashScene", Menu = "MenuScene", Game = "GameScene";

	/// <summary>
	/// Resources are built first, inside Engine.Build, so their templates exist before any scene
	/// builder runs. The registration order fixes the index passed to OnLevelWasLoaded: splash 0,
	/// menu 1, game 2.
	/// </summary>
	public static void Register()
	{
		Engine.Build(RegisterResources);
		Engine.RegisterScene(Splash, BuildSplash);
		Engine.RegisterScene(Menu, BuildMenu);
		Engine.RegisterScene(Game, BuildGame);
	}

	// Starts the game as Unity's player does, at the splash scene; tests may start at another scene.
	public static void Start(string scene = Splash)
	{
		// LoadLevel only queues the scene, and the Frame(0) call loads it at the end of that
		// frame. The scene's Start methods therefore run on the next frame, which is the first one
		// a command drives.
		Register();
		Engine.LoadLevel(scene);
		Engine.Frame(0);
	}

	static void RegisterResources()
	{
		// Icon keys run from AchievementIcons/0 to AchievementIcons/20; the skyline and metal bit
		// keys below count from 1 instead.
		for (int i = 0; i < 21; i++) Resources.Add("AchievementIcons/" + i, new Sprite("AchievementIcon" + i));
		for (int i = 0; i < 25; i++) Resources.Add("GUI2/" + i, new Sprite("GUI2_" + i));
		for (int i = 0; i < 6; i++) Resources.Add("Death/" + i, new Sprite("Death" + i));
		for (int i = 0; i < 5; i++) Resources.Add("Loading/" + i, new Sprite("Loading" + i));
		foreach (string p in new[] { "Shockwave", "Squeaky", "Sucker", "Street", "Showtiem" }) Resources.Add("Powerup/Powerups/" + p, new Sprite(p));
		for (int i = 1; i <= 3; i++) Resources.Add("Skyline/" + i, new Sprite("Skyline" + i));
		for (int i = 1; i <= 5; i++) Resources.Add("MetalBit/Car" + i, new Sprite("MetalBitCar" + i));
		foreach (string clip in new[] { "SplashScreen", "GUIYes", "GUINo", "SwipeBack", "SwipeFront", "Shop", "MainMenu", "GUIPowerFull",
			"GUIPowerUp", "Explode/1", "Hit/1", "Multi/1", "Death/Flying/1", "Death/Falling/1", "Gameover/1", "Gameover/2", "Gameover/3", "Dead",
			"Shockwave", "Shockwave/1", "Squeaky", "Squeaky/1", "Squeaky/2", "Sucker/SuckerPrep/1", "Sucker/SuckerHit/1", "Street", "Street/1",
			"ShowtiemEFF", "Siren", "Ouch/1", "Food/1", "Graze/1", "Graze/2", "PowerupScore" })
			Resources.Add("SFX/" + clip, new AudioClip(clip));

		GameObject expander = Obj("ExpanderText");
		expander.AddComponent<TextMesh>();
		expander.AddComponent<ExpanderText_Code>();
		// Each System entry is a template taken out of the scene, so what Resources holds is the
		// template itself, not a live object.
		Resources.Add("System/ExpanderText", Engine.Prefab(expander));

		GameObject sign = Obj("AchievementSign");
		AchievementSign_Code signCode = sign.AddComponent<AchievementSign_Code>();
		signCode.CD = 2;
		signCode.Tip = Text("Tip", sign.transform, 0, 0);
		signCode.Icon = Art(Obj("Icon", sign.transform, -2, 0));
		Resources.Add("System/AchievementSign", Engine.Prefab(sign));

		GameObject loading = Obj("LoadingScreen");
		Art(loading);
		loading.AddComponent<LoadingScreen_Code>();
		Resources.Add("System/LoadingScreen", Engine.Prefab(loading));
	}

	static void BuildSplash()
	{
		GameObject cam = Obj("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Art(Obj("SplashLogo", null, 0, 0, 0));
		cam.AddComponent<Splash_Code>();
	}
}
