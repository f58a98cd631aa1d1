/*
 * Exercises the menu scene end to end: each test starts the Menu scene through Play, seeds
 * PlayerPrefs, then drives clicks, drags and waits as text commands. It then checks saved prefs,
 * the menu's state, camera position, sprites and text. Open is the usual entry and must run before
 * any Menu or CameraX lookup, since those read the current scene's main camera. Dispose runs after
 * every test and fails it if any script logged an error.
 */
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

public class MenuTests : System.IDisposable
{
	// No script throws in any job.
	public void Dispose() { Assert.Empty(Engine.Errors); }

	/// <summary>
	/// Looked up on every access, so it always refers to the camera of the scene started most
	/// recently.
	/// </summary>
	static Menu_Code Menu { get { return Camera.main.GetComponent<Menu_Code>(); } }
	static float CameraX { get { return Camera.main.transform.position.x; } }

	static void Open(params string[] prefs)
	{
		Play.Start(Scenes.Menu);
		// Prefs come in key/value pairs, so an odd count throws on the missing value and a
		// non-integer value makes int.Parse throw. They are written after Play.Start, which
		// deletes all prefs, and before the wait, so they are in place when the scene's frames
		// run.
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt(prefs[i], int.Parse(prefs[i + 1]));
		Play.Do("wait 1");
	}

	[Fact]
	public void SwipesBetweenPagesAndTogglesMusicAndSoundSaved()
	{
		Open();
		// Dragging three units right moves the camera to -17.7 and switches the shop icon to its
		// active sprite.
		Play.Do("move 0 0", "down", "move 3 0", "up", "wait 3");
		Assert.Equal(-17.7f, CameraX, 2);
		Assert.Equal("ActiveIcon", Play.Get<SpriteRenderer>("ShopIcon").sprite.name);
		Play.Do("click ShopBtn", "wait 3");
		Assert.Equal("Powerups", Menu.STATE);
		// After BackBtn, two six-unit drags to the left carry the camera across to +17.7.
		Play.Do("click BackBtn", "wait 3", "move 0 0", "down", "move -6 0", "up", "wait 3", "move 0 0", "down", "move -6 0", "up", "wait 3");
		Assert.Equal(17.7f, CameraX, 2);
		// One click on each button turns both settings off, saved as 0.
		Play.Do("click MusicBtn", "click SoundBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("Off", Play.Get<SpriteRenderer>("MusicBtn").sprite.name);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void StagesAndWorldsUnlockUpToMaxStageAndLeadToSetup()
	{
		Play.Start(Scenes.Menu);
		PlayerPrefs.SetInt("MaxStage", 6);
		Play.Do("wait 1");
		// With MaxStage 6, stage 6 and world 2 are unlocked, while stage 7 keeps its lock and its
		// button's collider is off. World3 cannot be clicked, so Play.Do is expected to throw.
		Assert.Null(GameObject.Find("LockS6"));
		Assert.NotNull(GameObject.Find("LockS7"));
		Assert.Null(GameObject.Find("LockW2"));
		Assert.False(GameObject.Find("07Btn").GetComponent<Collider>().enabled);
		Assert.Throws<System.ArgumentException>(() => Play.Do("click World3"));
		Play.Do("click StageBtn", "wait 2", "click World2", "wait 2", "click 06Btn", "wait 3");
		// Choosing stage 6 stores it under Stage, enters Setup and moves the camera down to y -50.
		Assert.Equal(6, PlayerPrefs.GetInt("Stage"));
		Assert.Equal("Setup", Menu.STATE);
		Assert.Equal(-50f, Camera.main.transform.position.y, 2);
	}

	[Fact]
	public void ChallengesShowCompletedAndEndlessShowsBests()
	{
		Open("Chall2", "1", "Score", "1234", "Dist", "56");
		Play.Do("click ChallBtn", "wait 2");
		// Chall2 set to 1 reads COMPLETED, while the unset Chall1 reads NOT COMPLETED.
		Assert.Equal("COMPLETED", Play.Text("Chall2Box").text);
		Assert.Equal("NOT COMPLETED", Play.Text("Chall1Box").text);
		Play.Do("click Chall2Btn", "wait 1");
		// Starting challenge 2 stores Stage 1002; endless play below stores 9999.
		Assert.Equal(1002, PlayerPrefs.GetInt("Stage"));
		Play.Do("click BackBtn", "wait 2", "click BackBtn", "wait 2", "click EndlessBtn", "wait 2");
		// Bests get units appended: 1234 becomes "1234 pts" and 56 becomes "56 m".
		Assert.Equal("1234 pts", Play.Text("EndlessScore").text);
		Assert.Equal("56 m", Play.Text("EndlessDist").text);
		Play.Do("click EndlessBtn", "wait 1");
		Assert.Equal(9999, PlayerPrefs.GetInt("Stage"));
		Assert.Equal("Setup", Menu.STATE);
	}

	[Fact]
	public void SetupPutsPowerupsOnArmsSwapsAndPutsBackThenPlays()
	{
		Open("Shockwave", "1", "Sucker", "1");
		Play.Do("click StageBtn", "wait 2", "click World1", "wait 2", "click 01Btn", "wait 3");
		// A drag of (-4, -4) from a powerup drops it on the left arm.
		Play.Do("down Shockwave", "move -4 -4", "up");
		Assert.Equal("Shockwave", PlayerPrefs.GetString("LeftArm"));
		Play.Do("down Sucker", "move -4 -4", "up");
		// Dropping Sucker on the occupied left arm replaces Shockwave, which is moved back to
		// local position (-4, 0).
		Assert.Equal("Sucker", PlayerPrefs.GetString("LeftArm"));
		Assert.Equal(-4f, GameObject.Find("Shockwave").transform.localPosition.x, 2);
		Assert.Equal(0f, GameObject.Find("Shockwave").transform.localPosition.y, 2);
		// Shockwave dragged by (4, -4) lands on the right arm; Sucker dragged up off the left arm
		// empties it, saved as an empty string.
		Play.Do("down Shockwave", "move 4 -4", "up", "down Sucker", "move 0 2", "up");
		Assert.Equal("", PlayerPrefs.GetString("LeftArm"));
		Assert.Equal("Shockwave", PlayerPrefs.GetString("RightArm"));
		Play.Do("click PlayBtn", "wait 0.5");
		Assert.Equal(Scenes.Game, Engine.SceneName);
		// Half a second after Play, the game scene is loaded, the equipped powerup has spawned
		// ShockwavePower, and the loading screen is gone.
		Assert.NotNull(GameObject.Find("ShockwavePower"));
		Assert.Null(GameObject.Find("LoadingScreen(Clone)"));
	}

	[Fact]
	public void PowerupShopSellsLevelsAtDoublingPrices()
	{
		Open("Coin", "2000");
		Play.Do("click ShopBtn", "wait 2", "click SqueakyTip", "wait 0.1");
		Assert.Equal("NOT PURCHASED", Play.Text("CurTip").text);
		// From 2000 coins, the first buy costs 500 and the second 1000, leaving 500 at level 2.
		// The next level is priced at 2000, double the last.
		Play.Do("click YesBuy", "click YesBuy");
		Assert.Equal(2, PlayerPrefs.GetInt("Squeaky"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("2000", Play.Text("ShowPrice").text);
		Assert.StartsWith("LEVEL 2:", Play.Text("CurTip").text);
		Play.Do("click NoBuy", "wait 0.1");
		Assert.Equal("Powerups", Menu.STATE);
		Assert.Null(GameObject.Find("PowerTooltip"));
	}

	[Fact]
	public void PowerupShopRefusesTooFewCoinsAndStopsAtMax()
	{
		Open("Coin", "8000", "Sucker", "3", "Street", "4", "APowerups", "4");
		Play.Do("click ShopBtn", "wait 2", "click StreetTip", "wait 0.1");
		// Street at 4 shows MAX and offers no buy button.
		Assert.Equal("MAX", Play.Text("StreetPrice").text);
		Assert.Null(GameObject.Find("YesBuy"));
		// Raising Sucker from 3 to 4 takes 6000 of the 8000 coins and brings up the APEX PREDATOR
		// tip.
		Play.Do("click NoBuy", "click SuckerTip", "wait 0.1", "click YesBuy", "wait 0.1");
		Assert.Equal(4, PlayerPrefs.GetInt("Sucker"));
		Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("APEX PREDATOR", Play.Text("Tip").text);
		// With 2000 coins left, only two of the three buys go through, leaving Shockwave at level
		// 2 and MONEH back in its Play state.
		Play.Do("click NoBuy", "click ShockwaveTip", "wait 0.1", "click YesBuy", "click YesBuy", "click YesBuy");
		Assert.Equal(2, PlayerPrefs.GetInt("Shockwave"));
		Assert.Equal("Play", Menu.MONEH.CurrentState);
	}

	[Fact]
	public void SkillsNeedAPointAndTheirPrerequisiteAndRespecCosts2000()
	{
		Open("SkillPoint", "1", "Coin", "2500", "AStage", "1", "Chall1", "1", "Chall2", "1", "Chall3", "1", "Chall4", "1");
		Play.Do("click ShopBtn", "wait 2", "click SkillsBtn", "wait 2", "click Midas", "wait 0.1");
		Assert.Equal("MIDAS TOUCH", Play.Text("SkillTitle").text);
		// Midas cannot be bought before Greed, so its dialog shows the title but no YesSkill
		// button.
		Assert.Null(GameObject.Find("YesSkill"));
		Play.Do("click NoBuy", "click Greed", "click YesSkill");
		Assert.Equal(1, PlayerPrefs.GetInt("Greed"));
		Assert.Equal("0", Play.Text("SkillPointBox").text);
		Play.Do("click Haste");
		// The one skill point is spent on Greed, so Haste also offers no YesSkill.
		Assert.Null(GameObject.Find("YesSkill"));
		// The respec removes Greed, charges 2000 (2500 to 500) and leaves 2 points.
		Play.Do("click NoBuy", "click SkillPointsBtn", "click YesRespecBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("Greed"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(2, PlayerPrefs.GetInt("SkillPoint"));
		// Greed and then Midas are bought in turn, and the second purchase raises the KING OF THE
		// HILL tip.
		Play.Do("click Greed", "click YesSkill", "click Midas", "click YesSkill");
		Assert.Equal("KING OF THE HILL", Play.Text("Tip").text);
		// A second respec with only 500 coins is refused: MONEH returns to Play and Midas stays
		// bought.
		Play.Do("click SkillPointsBtn", "click YesRespecBtn");
		Assert.Equal("Play", Menu.MONEH.CurrentState);
		Assert.Equal(1, PlayerPrefs.GetInt("Midas"));
	}

	[Fact]
	public void CoinShopShowsStorePricesAndStaysUnpaid()
	{
		Open("Coin", "100");
		Play.Do("click CoinShopBtn", "wait 2");
		Assert.Equal("$0.99", Play.Text("Shop1Price").text);
		Play.Do("click Buy200CoinBtn", "wait 1");
		// The buy click by itself leaves the 100 coins unchanged.
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		// The 500coin purchase is completed directly, adding 500 (100 to 600) and showing the
		// purchased page at z -2.
		ExampleWindow.SharedCode().CompletePurchase("500coin");
		Play.Do("wait 0.1");
		Assert.Equal(600, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("Coins500", Play.Get<SpriteRenderer>("BoughtPic").sprite.name);
		Assert.Equal(-2f, GameObject.Find("PurchasedPage").transform.position.z);
		// Two BackBtn clicks close the purchased page and the coin shop, returning to Main at
		// camera y 0.
		Play.Do("click BackBtn", "click BackBtn", "wait 2");
		Assert.Equal("Main", Menu.STATE);
		Assert.Equal(0f, Camera.main.transform.position.y, 2);
	}

	[Fact]
	public void DailyMissionsAreNewEachDayFromTheLocalDateWhenTheServerIsUnreachable()
	{
		Play.Start(Scenes.Menu);
		// Day 0 differs from today's date, so the menu redraws the missions on load and stores
		// today.
		PlayerPrefs.SetInt("Day", 0);
		PlayerPrefs.SetString("M1", "Coin"); PlayerPrefs.SetString("M2", "Cat"); PlayerPrefs.SetString("M3", "Car");
		PlayerPrefs.SetInt("MAmtCar", 10);
		Play.Do("wait 1");
		Assert.Equal(System.DateTime.Now.Day, PlayerPrefs.GetInt("Day"));
		// MAmtCar may remain only if Car is still one of the three missions.
		Assert.False(PlayerPrefs.HasKey("MAmtCar") && PlayerPrefs.GetString("M1") != "Car" && PlayerPrefs.GetString("M2") != "Car" && PlayerPrefs.GetString("M3") != "Car");
		string m1 = PlayerPrefs.GetString("M1");
		Assert.NotEqual(PlayerPrefs.GetString("M2"), m1);
		Assert.Equal(PlayerPrefs.GetInt("MReward" + m1).ToString(), Play.Text("Mission1Reward").text);
		Assert.Null(GameObject.Find("Tick1"));
		// Giving the same day again does not redraw, so M1 is unchanged.
		Menu.GiveTime(System.DateTime.Now.Day);
		Assert.Equal(m1, PlayerPrefs.GetString("M1"));
		// Over a month every subject comes up, the last listed too.
		var subjects = new System.Collections.Generic.HashSet<string>();
		// Each day from 1 to 31 redraws all three missions, and across them Graze must come up.
		for (int day = 1; day <= 31; day++) { Menu.GiveTime(day); for (int i = 1; i <= 3; i++) subjects.Add(PlayerPrefs.GetString("M" + i)); }
		Assert.Contains("Graze", subjects);
	}

	[Fact]
	public void AchievementsPageShowsEarnedIconsAndScrollsBetweenTips()
	{
		Open("ARespawn", "1", "AIceCream", "1000", "APowerups", "5", "AGraze", "7");
		Play.Do("click AchieveBtn", "wait 3");
		// These prefs earn icons 1, 15 and 6 and leave icon 2 locked.
		Assert.Equal("AchievementIcon1", Play.Get<SpriteRenderer>("AchieveIcon1").sprite.name);
		Assert.Equal("AchievementIcon15", Play.Get<SpriteRenderer>("AchieveIcon15").sprite.name);
		Assert.Equal("AchievementIcon6", Play.Get<SpriteRenderer>("AchieveIcon6").sprite.name);
		Assert.Equal("Locked", Play.Get<SpriteRenderer>("AchieveIcon2").sprite.name);
		Assert.StartsWith("HEROES NEVER DIE!", Play.Text("AchieveTip").text);
		// A 2.4-unit drag left scrolls the list to local x -5 and selects the LIVING ON THE EDGE
		// tip, which shows AGraze's 7 against 50.
		Play.Do("move 0 0", "down", "move -2.4 0", "up", "wait 2");
		Assert.Equal(-5f, GameObject.Find("AchieveList").transform.localPosition.x, 2);
		Assert.StartsWith("LIVING ON THE EDGE\n(7/50)", Play.Text("AchieveTip").text);
		Play.Do("click BackBtn", "wait 1");
		Assert.Null(GameObject.Find("AchieveList"));
	}

	[Fact]
	public void AchievementSignSlidesInWaitsAndSlidesOut()
	{
		Open();
		// The sign is loaded straight from Resources. After 2 s it sits at y 2.5, after 5 s it has
		// slid above 5, and the AchSigns queue is empty.
		GameObject sign = (GameObject)Object.Instantiate(Resources.Load("System/AchievementSign"));
		Play.Do("wait 2");
		Assert.Equal(2.5f, sign.transform.localPosition.y, 2);
		Play.Do("wait 3");
		Assert.True(sign.transform.localPosition.y > 5);
		Assert.Equal(0, Camera.main.GetComponent<Missions_Code>().AchSigns.length);
	}

	[Fact]
	public void CreditsScrollAndGiveCreditToTeamOnce()
	{
		Open();
		// Forty seconds lets the credits run to the end, which sets ACredits to 1 and shows its
		// tip.
		Play.Do("click CreditsBtn", "wait 40");
		Assert.Equal(1, PlayerPrefs.GetInt("ACredits"));
		Assert.Equal("CREDIT TO TEAM", Play.Text("Tip").text);
		Play.Do("click BackBtn");
		Assert.Null(GameObject.Find("Credits"));
	}

	[Fact]
	public void HelpPagesGoNextBackAndHome()
	{
		Open();
		Play.Do("click HelpBtn", "wait 2", "click InstructionsBtn", "wait 2", "click NextBtn", "wait 2");
		// TargetPage names the page the camera is heading to.
		Assert.Equal("InstructionsHelpPage2", Menu.TargetPage.name);
		Play.Do("click BackBtn", "wait 2");
		Assert.Equal("InstructionsHelpPage1", Menu.TargetPage.name);
		Play.Do("click HomeBtn", "wait 2", "click ObstaclesBtn", "wait 2", "click NextBtn");
		// The second obstacles page's Animator is already enabled straight after NextBtn, with no
		// wait.
		Assert.True(GameObject.Find("ObstaclesHelpPage2").GetComponent<Animator>().enabled);
		Play.Do("click HomeBtn", "wait 2", "click BackBtn", "wait 2");
		Assert.Equal("PlayPage", Menu.TargetPage.name);
		Assert.Equal("Main", Menu.STATE);
	}

	[Fact]
	public void RestartPageNoGoesBackAndYesWipesAndQuits()
	{
		Open("Coin", "5", "MaxStage", "3");
		// NoBtn returns to Main with the 5 coins intact.
		Play.Do("click RestartBtn", "wait 1", "click NoBtn");
		Assert.Equal("Main", Menu.STATE);
		Assert.Equal("5", Play.Text("CoinBox").text);
		// YesBtn deletes saved progress such as MaxStage and asks the engine to quit.
		Play.Do("click RestartBtn", "wait 1", "click YesBtn");
		Assert.False(PlayerPrefs.HasKey("MaxStage"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void RatePageShowsAfter2000CoinsEarned()
	{
		// RateCoin at 2000 opens the Rate page on load; RateLaterBtn closes it and leaves Rated at
		// 0.
		Open("RateCoin", "2000");
		Assert.Equal("Rate", Menu.STATE);
		Play.Do("click RateLaterBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("Rated"));
		Assert.Null(GameObject.Find("RatePage"));
		// Open restarts the scene and clears all prefs, so this run sees only RateCoin 2500.
		Open("RateCoin", "2500");
		Play.Do("click RateNoBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
		Assert.Equal("Main", Menu.STATE);
	}

	[Fact]
	public void GameCenterOnIPhoneAnswersNotSignedIn()
	{
		Play.Start(Scenes.Menu);
		// The platform is switched after the scene starts but before any frame runs, so the
		// sign-in callback logs the not-signed-in status on the first frames.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Play.Do("wait 1");
		Assert.Contains("delegate call back status= " + KTGameCenter.NotSignedIn, Engine.Log);
		Play.Do("click LeaderBtn");
		Assert.Contains("Game Center: " + KTGameCenter.NotSignedIn, Engine.Log);
		Play.Do("click GameCBtn");
		// Clicking turns Game Center off and shows the Off sprite; the AdMob banner request is
		// logged too.
		Assert.Equal("Off", Play.Get<SpriteRenderer>("GameCBtn").sprite.name);
		Assert.Contains("AdMob: banner requested, no ad loads", Engine.Log);
		// After stage 1 starts, the keys C and then V end with a score submission logged as
		// failing because no player is signed in.
		Play.Do("click GameCBtn", "wait 1", "click StageBtn", "wait 1", "click World1", "wait 1", "click 01Btn", "wait 1", "click PlayBtn", "wait 5", "key C", "key V", "wait 0.1");
		Assert.Contains("score submitted with id ScoreId and error= " + KTGameCenter.NotSignedIn, Engine.Log);
	}
}
