/*
 * Drives GameScene and MenuScene through the same Play and command calls a player uses, then
 * checks the game's rules. Run starts a stage with chosen PlayerPrefs, can silence spawning, and
 * waits until the hero runs. Put places one prefab on the road and stops it, Until steps frame by
 * frame until a condition holds, and Count counts active objects by name. The helper properties
 * look scripts up anew on each use, so they follow the scene that is running. Dispose, which xUnit
 * calls after each test, fails the test if any script logged an error.
 */
using UnityEngine;
using Xunit;

public class GameTests : System.IDisposable
{
	// No script throws in any job.
	public void Dispose() { Assert.Empty(Engine.Errors); }

	static Game_Code Game { get { return Camera.main.GetComponent<Game_Code>(); } }
	static Level_Code Level { get { return Camera.main.GetComponent<Level_Code>(); } }
	static Alrilio_Code Hero { get { return GameObject.Find("Alrilio").GetComponent<Alrilio_Code>(); } }
	/// <summary>
	/// Tests place the same prefabs the spawner uses, taken from the spawner object Game_Code
	/// holds.
	/// </summary>
	static Spawner_Code Prefabs { get { return Game.SpawnerEFF.GetComponent<Spawner_Code>(); } }

	// Starts a stage from GameScene with the given PlayerPrefs and waits until Alrilio has dropped in and runs.
	// Nothing spawns and no coins are laid, so that a test puts on the road what it needs.
	static void Run(int stage, params string[] prefs) { Run(stage, true, prefs); }
	static void Run(int stage, bool quiet, params string[] prefs)
	{
		Play.Start(Scenes.Game);
		PlayerPrefs.SetInt("Stage", stage);
		// Today's missions, as the menu leaves them.
		foreach (string m in new[] { "M1:Cat", "M2:Graze", "M3:HotDog" })
		{
			// For M1:Cat this sets M1 to Cat, MAmtCat to 20 and MRewardCat to 40.
			PlayerPrefs.SetString(m.Substring(0, 2), m.Substring(3));
			PlayerPrefs.SetInt("MAmt" + m.Substring(3), 20);
			PlayerPrefs.SetInt("MReward" + m.Substring(3), 40);
		}
		// The prefs come in key-value pairs. A value that parses as a whole number is stored as an
		// int, so Shockwave 2 sets an int and LeftArm Shockwave sets a string.
		for (int i = 0; i < prefs.Length; i += 2)
			if (int.TryParse(prefs[i + 1], out int n)) PlayerPrefs.SetInt(prefs[i], n); else PlayerPrefs.SetString(prefs[i], prefs[i + 1]);
		// A short wait lets the scene come up before the spawn weights are zeroed.
		Play.Do("wait 0.02");
		if (quiet)
		{
			// With every weight at zero nothing spawns. Tests that want the spawner pass quiet as
			// false.
			Level.CarInt = Level.RoadBlockInt = Level.FoodInt = Level.CatInt = Level.DrunkInt = Level.ManHoleInt = Level.PoliceInt = Level.OilTankInt = Level.VodkaInt = 0;
			if (GameObject.Find("Coiner") != null) GameObject.Find("Coiner").SetActive(false); // challenges have none
		}
		Play.Do("wait 4.5");
	}

	static void Until(System.Func<bool> done, float seconds = 40)
	{
		// A wait of 0.0167 rounds to one 1/60 frame in Commands.Wait. The condition is therefore
		// checked once a frame for up to seconds * 60 frames, and the final check fails the test
		// if it never held.
		for (int i = 0; i < seconds * 60 && !done(); i++) Play.Do("wait 0.0167");
		Assert.True(done());
	}

	static GameObject Put(GameObject prefab, float x, float z)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
		// The object takes the prefab's name, so Count and GameObject.Find match it without the
		// (Clone) suffix.
		go.name = prefab.name;
		Play.Do("wait 0.02");
		Unit_Code unit = go.GetComponent<Unit_Code>();
		// Zeroing the speed after one frame keeps the object where it was put. Police cars keep
		// their speed, which the chase test needs.
		if (unit != null && unit.Type != "PoliceCar") unit.Speed = 0;
		return go;
	}

	static int Count(string name)
	{
		int n = 0;
		foreach (GameObject go in Engine.Objects()) if (go.name == name && go.activeInHierarchy) n++;
		return n;
	}

	[Fact]
	public void EveryStageChallengeAndEndlessStartsWithItsRoadTimerAndTitle()
	{
		// The list covers all twenty stages, the challenges as 1001 to 1004, and 0 for endless.
		int[] stages = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 1001, 1002, 1003, 1004, 0 };
		foreach (int stage in stages)
		{
			Play.Start(Scenes.Game);
			PlayerPrefs.SetInt("Stage", stage);
			PlayerPrefs.SetString("LeftArm", "Squeaky");
			Play.Do("wait 0.1");
			string title = Play.Text("ExpanderText(Clone)").text.Replace("\n", " ");
			// A stage of 0 expects Endless Stage:, a stage above 1000 expects Challenge n:, and
			// any other stage expects Stage n:.
			Assert.StartsWith(stage == 0 ? "Endless Stage:" : stage > 1000 ? "Challenge " + (stage - 1000) + ":" : "Stage " + stage + ":", title);
			Assert.True(Game.TimeLeft >= 20 && Game.RoadCount > Game.RoadEnd);
			int lanes = System.Convert.ToInt32(Game.LanesNum[0]);
			Assert.InRange(lanes, 1, 5);
			Assert.True(Level.CarInt + Level.RoadBlockInt + Level.FoodInt + Level.CatInt + Level.DrunkInt + Level.ManHoleInt + Level.PoliceInt + Level.OilTankInt + Level.VodkaInt > 0);
			Assert.Equal("3", GameObject.Find("SqueakyPower").GetComponent<PowerupBtn_Code>().Box.GetComponent<TextMesh>().text);
			// Endless is stored as stage 9999 once the scene is running, and stage 20 sets the
			// world to 5.
			if (stage == 0) Assert.Equal(9999, PlayerPrefs.GetInt("Stage"));
			if (stage == 20) Assert.Equal(5, PlayerPrefs.GetInt("World"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RoadScrollsAndExtendsLanesChangeAfterStage16AndTheHudCounts()
	{
		// Spawning stays on here, so the road and lanes run as in real play.
		Run(17, false);
		Assert.Equal("Stand", Hero.STATE);
		Assert.False(Hero.Barrel.activeSelf);
		Assert.Equal("Road5", GameObject.Find("DirtBlock(Clone)").GetComponent<SpriteRenderer>().sprite.name);
		Play.Do("wait 4");
		Assert.True(Game.LanesNum.length > 1);
		Assert.True(Game.LastRoad.transform.position.z >= 19);
		Assert.True(Hero.Distance > 10);
		// The HUD shows the distance and score rounded, and the score is also kept in AScore.
		Assert.Equal(Mathf.Round(Hero.Distance) + "m", Play.Text("Distance").text);
		Assert.Equal(Mathf.Round(Hero.Score) + "pts", Play.Text("Score").text);
		Assert.Equal((int)Hero.Score, PlayerPrefs.GetInt("AScore"));
	}

	[Fact]
	public void KeysAndOnScreenButtonsSteerBoostPauseAndQuit()
	{
		Run(4);
		Play.Do("key Z", "key RightArrow", "key RightArrow", "key RightArrow", "wait 1");
		Assert.Equal(2f, Hero.transform.position.x, 2);
		Play.Do("click LeftBtn", "wait 0.5");
		// A click on LeftBtn moves the target one lane, from about x 2 to x 1.
		Assert.Equal(1f, Hero.TargetX);
		Play.Do("key Space");
		Assert.Equal(Hero.PedalB, Hero.Pedal);
		Assert.Equal("HeadOn", Play.Get<SpriteRenderer>("HeadFuel").sprite.name);
		Play.Do("click BoostBtn");
		Assert.Equal(Hero.PedalN, Hero.Pedal);
		Play.Do("key C");
		Assert.Equal("Pause", Hero.STATE);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Play.Do("click PauseBtn");
		Assert.Equal("Stand", Hero.STATE);
		Play.Do("click PauseBtn", "click QuitBtn", "wait 0.1");
		Assert.Equal(Scenes.Menu, Engine.SceneName);
		Assert.True(PlayerPrefs.GetInt("Dist") > 0);
	}

	[Fact]
	public void SpawnerFollowsTheStageWeightsNeverTheSameLaneTwiceAndCoinsAreLaid()
	{
		Run(4, false);
		// With cars off, each new Vehicle other than a junction CarJ must be a roadblock, at a
		// different x from the one before.
		Level.CarInt = 0;
		System.Collections.Generic.List<GameObject> seen = new System.Collections.Generic.List<GameObject>(GameObject.FindGameObjectsWithTag("Vehicle"));
		float lastX = float.NaN;
		for (int frame = 0; frame < 60 * 25; frame++)
		{
			Play.Do("wait 0.0167");
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("Vehicle"))
				if (!seen.Contains(go) && go.name != "CarJ")
				{
					seen.Add(go);
					Assert.Equal("RoadBlock", go.name);
					Assert.NotEqual(lastX, go.transform.position.x);
					lastX = go.transform.position.x;
				}
		}
		Assert.True(seen.Count >= 3);
		// Coins either lie on the road or are already counted in ACoin.
		Assert.True(Count("Coin") + PlayerPrefs.GetInt("ACoin") > 0);
	}

	[Fact]
	public void HazardsHitInTheLaneAndGrazeBesideIt()
	{
		Run(10);
		float fuel = Hero.Fuel;
		Put(Prefabs.CarEFF, 0, 3);
		Play.Do("wait 1");
		// A car straight ahead costs between 20 and 23 fuel and is gone.
		Assert.InRange(fuel - Hero.Fuel, 20, 23);
		Assert.Equal(0, Count("Car"));
		foreach (GameObject prefab in new[] { Prefabs.RoadBlockEFF, Prefabs.PoliceEFF, Game.JunctionEFF.GetComponent<Junction_Code>().CarEFF, Prefabs.ManHoleEFF })
		{
			int grazes = PlayerPrefs.GetInt("AGraze");
			float score = Hero.Score;
			// At x 0.8 each hazard passes beside the hero. A graze is counted and at least 1000
			// points are added.
			Put(prefab, 0.8f, 3);
			Play.Do("wait 1");
			Assert.True(PlayerPrefs.GetInt("AGraze") > grazes);
			Assert.True(Hero.Score >= score + 1000);
			Play.Do("wait 2");
		}
		fuel = Hero.Fuel;
		Put(Prefabs.ManHoleEFF, 0, 3);
		Play.Do("wait 1");
		Assert.True(Hero.Fuel < fuel);
	}

	[Fact]
	public void PoliceChaseAndDropARoadblockWhenCalledAndPunchedThingsFlyOff()
	{
		Run(12);
		GameObject police = Put(Prefabs.PoliceEFF, 1, 6);
		// CallPolice starts the chase with the light on. Two seconds later the police car is back
		// in Drive and has left exactly one roadblock.
		Hero.CallPolice();
		Assert.Equal("Chasing", police.GetComponent<Unit_Code>().STATE);
		Assert.True(police.GetComponent<PoliceCar_Code>().PoliceLight.enabled);
		Play.Do("wait 2");
		Assert.Equal("Drive", police.GetComponent<Unit_Code>().STATE);
		Assert.True(Count("RoadBlock(Clone)") == 1);
		// A running Sucker cooldown makes the next car be punched and flown off, and it is gone
		// within two seconds.
		Hero.SuckerCD = 5;
		Hero.StackedSucker = 1;
		GameObject car = Put(Prefabs.CarEFF, 0, 2);
		Play.Do("wait 0.5");
		Assert.Equal("Punched", car.GetComponent<Unit_Code>().STATE);
		Play.Do("wait 2");
		Assert.True(car == null);
		GameObject drunk = Put(Prefabs.DrunkEFF, -1, 15);
		Play.Do("wait 0.5");
		Assert.True(Count("Smoke(Clone)") > 0);
	}

	[Fact]
	public void OilTankerExplodesAndItsBlastHarmsWhatIsNear()
	{
		Run(15);
		float fuel = Hero.Fuel;
		// The tanker in the lane is hit and explodes. Its blast also destroys the car a lane over,
		// and the fuel loss lands between 70 and 73.
		GameObject car = Put(Prefabs.CarEFF, 1, 3.5f);
		Put(Prefabs.OilTankEFF, 0, 3);
		Play.Do("wait 1");
		Assert.Equal(0, Count("OilTanker"));
		Assert.True(car == null);
		Assert.InRange(fuel - Hero.Fuel, 70, 73);
	}

	[Fact]
	public void PickupsGiveCoinsFuelMultiplierAndVodka()
	{
		Run(8);
		// Food at 50 fuel refuels to between 72 and 75 and counts one ice cream.
		Hero.Fuel = 50;
		Put(Hero.FoodEFF, 0, 2);
		Play.Do("wait 1");
		Assert.InRange(Hero.Fuel, 72, 75);
		Assert.Equal(1, PlayerPrefs.GetInt("AIceCream"));
		Put(Hero.CoinEFF, 0, 2);
		Play.Do("wait 1");
		Assert.Equal(1, Hero.Coins);
		Assert.Equal("1", Play.Text("Coins").text);
		Put(Prefabs.CatEFF, 0, 2);
		Play.Do("wait 1");
		Assert.True(Hero.Multiplier > 5);
		Put(Prefabs.FoodEFF, 0, 2);
		// A spawner food prefab leaves three ice creams or hot dogs within a second.
		Until(() => Count("IceCream") + Count("HotDog") == 3, 1);
		Put(Prefabs.VodkaEFF, 0, 2);
		Play.Do("wait 1");
		Assert.True(Hero.VodkaCD > 8);
		Assert.Equal(Hero.PedalB, Hero.Pedal);
		Assert.True(Count("AfterImage(Clone)") > 0);
	}

	[Fact]
	public void PowerupsWorkFromTheirButtonsAndGrowEvery10000Points()
	{
		// Z fires the left arm and X fires the right, both set to level 2.
		Run(10, "LeftArm", "Shockwave", "RightArm", "Sucker", "Shockwave", "2", "Sucker", "2");
		GameObject car = Put(Prefabs.CarEFF, 0, 4);
		Play.Do("key Z");
		Assert.Equal("2", Play.Text("Count").text);
		Assert.Equal(1, Count("Shockwave(Clone)"));
		Play.Do("wait 1");
		Assert.True(car == null);
		Play.Do("key X");
		Assert.Equal(10f, Hero.SuckerCD, 1);
		Assert.True(Hero.SuckerEFF.isPlaying);
		// Scoring 10001 points raises the button counts, Shockwave to 3 and Sucker to 6.
		Hero.ScoreAdd(10001);
		Assert.Equal("3", GameObject.Find("ShockwavePower").GetComponent<PowerupBtn_Code>().Box.GetComponent<TextMesh>().text);
		Assert.Equal("6", GameObject.Find("SuckerPower").GetComponent<PowerupBtn_Code>().Box.GetComponent<TextMesh>().text);
		Hero.SuckerCD = 0.01f;
		Play.Do("wait 0.1", "key X");
		Assert.Equal(10f, Hero.SuckerCD, 1);

		Run(10, "LeftArm", "Squeaky", "RightArm", "Street", "Squeaky", "2", "Street", "1");
		Play.Do("key Z");
		// Squeaky slows time to 0.6. Street at level 1 turns only the nearer car, making three
		// coins or food in all.
		Assert.Equal(0.6f, Time.timeScale, 2);
		GameObject near = Put(Prefabs.CarEFF, 1, 8), far = Put(Prefabs.CarEFF, -1, 15);
		Play.Do("key X", "wait 0.1");
		Assert.True(near == null && far != null);
		Assert.True(Count("Coin(Clone)") + Count("Food(Clone)") == 3);

		Run(10, "LeftArm", "Showtiem", "RightArm", "Sucker", "Showtiem", "1", "Sucker", "2");
		Play.Do("key X", "key Z");
		// While Showtiem runs its 5 seconds, X does not start Sucker. Once Showtiem ends, X starts
		// it for 10 seconds.
		Assert.Equal(5f, Hero.ShowtiemCD, 1);
		Assert.Equal(0f, Hero.SuckerCD);
		Hero.ShowtiemCD = 0.01f;
		Play.Do("wait 0.1", "key X");
		Assert.Equal(10f, Hero.SuckerCD, 1);
	}

	[Fact]
	public void APowerupWithNoCountLeftDoesNothing()
	{
		Run(10, "LeftArm", "Shockwave", "Shockwave", "1");
		// Three uses 1.1 seconds apart empty the count. A fourth press then spawns no shockwave.
		Play.Do("key Z", "wait 1.1", "key Z", "wait 1.1", "key Z", "wait 1.1");
		Assert.Equal("0", Play.Text("Count").text);
		Play.Do("key Z");
		Assert.Equal(0, Count("Shockwave(Clone)"));
		Assert.Equal("0", Play.Text("Count").text);
	}

	[Fact]
	public void JunctionInTimeGivesABonusWinsAndUnlocksTheNextStage()
	{
		Run(1);
		Until(() => Game.JUNCTIONING);
		Play.Do("wait 0.3");
		// The white flash is half faded 0.3 seconds into the junction.
		Assert.Equal(0.5f, Game.WhiteFlash.GetComponent<SpriteRenderer>().color.a, 0.05f);
		Play.Do("wait 0.7");
		Assert.NotEqual("", Play.Text("TimeLeft").text);
		Until(() => GameObject.Find("Junction") != null);
		Until(() => Hero.STATE == "Win");
		// Winning stage 1 in time unlocks stage 2, shows a bonus, and sets the end button to Next.
		Assert.Equal(2, PlayerPrefs.GetInt("MaxStage"));
		Assert.Contains(Play.Texts(), t => t.StartsWith("BONUS"));
		Play.Do("wait 3");
		Assert.NotNull(GameObject.Find("EndScreen"));
		Assert.Equal("Next", Game.GeneticBtn.GetComponent<MouseEvent_Code>().FunctionTask);
		Assert.Equal(PlayerPrefs.GetInt("Score") + "pts", Play.Text("BestScore").text);
		Assert.Equal("Collect 20 Cats", Play.Text("MissionBox1").text);
		Play.Do("click NextBtn", "wait 0.1");
		Assert.Equal("Stage 2: Trouble\nArises", Play.Text("ExpanderText(Clone)").text);

		// The last of the four challenges gives a skill point; winning one again gives none.
		foreach (string chall4 in new[] { "0", "1" })
		{
			Run(1004, "Chall1", "1", "Chall2", "1", "Chall3", "1", "Chall4", chall4);
			// Skipping the road to two before its end makes the win come quickly.
			Game.RoadCount = Game.RoadEnd + 2;
			Until(() => Hero.STATE == "Win");
			Assert.Equal(chall4 == "0" ? 1 : 0, PlayerPrefs.GetInt("SkillPoint"));
		}
	}

	[Fact]
	public void JunctionTooLateIsNotInTimeAndTheLightsTurnRed()
	{
		Run(1);
		Until(() => Game.JUNCTIONING);
		// With half a second left, the timer runs out before the junction. The lights turn red,
		// MaxStage stays at its default of 1, and the end button has no task.
		Game.TimeLeft = 0.5f;
		Until(() => GameObject.Find("Junction") != null);
		Play.Do("wait 0.1");
		Assert.Equal("RED", GameObject.Find("Junction").GetComponent<Junction_Code>().STATE);
		Until(() => Hero.STATE == "Win");
		Assert.Contains("NOT IN\nTIME", Play.Texts());
		Assert.Equal(1, PlayerPrefs.GetInt("MaxStage", 1));
		Assert.Equal("Lose", Game.EndSign.sprite.name);
		Play.Do("wait 2.5");
		Assert.NotNull(GameObject.Find("EndScreen"));
		Assert.Equal("", Game.GeneticBtn.GetComponent<MouseEvent_Code>().FunctionTask);
	}

	[Fact]
	public void EndScreenRestartAndHome()
	{
		Run(3);
		// With no fuel, the first hit kills, and Space then brings up the end screen.
		Hero.Fuel = 0;
		Put(Prefabs.CarEFF, 0, 2);
		Play.Do("wait 2", "key Space", "wait 0.1");
		Assert.NotNull(GameObject.Find("EndScreen"));
		Assert.Equal(Mathf.Round(Hero.Score) + "pts", Play.Text("EndScore").text);
		Play.Do("click RestartBtn", "wait 0.1");
		Assert.Equal("Stage 3: A Close\nShave", Play.Text("ExpanderText(Clone)").text);
		Hero.Fuel = 0;
		Put(Prefabs.CarEFF, 0, 2);
		Until(() => Hero.STATE == "Dead");
		Play.Do("wait 1.5", "key Space", "click HomeBtn", "wait 0.1");
		Assert.Equal(Scenes.Menu, Engine.SceneName);
	}

	[Fact]
	public void DeathInEndlessRespawnsForCoinsThatDouble()
	{
		// The first respawn costs 500 of the 1499 coins, leaving 999, and the price doubles to
		// 1000. On the next death, 999 is not enough, so the price reads NOPE.
		Run(9999, "Coin", "1499");
		Hero.Fuel = 0;
		Put(Prefabs.CarEFF, 0, 2);
		Play.Do("wait 1");
		Assert.Equal("Dead", Hero.STATE);
		GameObject coin = Put(Hero.CoinEFF, 0, 8);
		Until(() => GameObject.Find("EndScreen") != null);
		Assert.Equal("1499", Play.Text("TotalCoins").text);
		Object.Destroy(coin);
		Assert.Equal("500", Play.Text("RespawnPrice").text);
		Play.Do("click NextBtn", "wait 3");
		Assert.Equal("Stand", Hero.STATE);
		Assert.Equal(999, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1000, Game.RespawnPrice);
		Assert.Equal(1, PlayerPrefs.GetInt("ARespawn"));
		Until(() => Hero.InvulCD == 1);
		Hero.Fuel = 0;
		Put(Prefabs.CarEFF, Hero.transform.position.x, 2);
		Until(() => Hero.STATE == "Dead");
		Play.Do("wait 1.5", "key Space", "click NextBtn");
		Assert.Equal("NOPE", Play.Text("RespawnPrice").text);
	}

	[Fact]
	public void FuelRunningOutStopsTheBoostAndAHitWithoutFuelKills()
	{
		Run(2);
		Play.Do("key Space");
		Hero.Fuel = 0.01f;
		Play.Do("wait 0.5");
		Assert.Equal(Hero.PedalN, Hero.Pedal);
		Assert.Equal("HeadOff", Play.Get<SpriteRenderer>("HeadFuel").sprite.name);
		Put(Prefabs.CarEFF, 0, 2);
		Play.Do("wait 1");
		Assert.Equal("Dead", Hero.STATE);
	}

	[Fact]
	public void EndlessGoesOnFasterAfterEachJunction()
	{
		Run(9999);
		// Skipping the road carries endless through a junction. Afterwards PedalN passes 6.1, and
		// the road goes past 100 pieces with no end screen.
		Game.RoadCount = Game.RoadEnd + 2;
		Until(() => Hero.PedalN > 6.1f);
		Play.Do("wait 3");
		Assert.True(Game.RoadCount > 100);
		Game.RoadCount = Game.RoadEnd + 2;
		Until(() => Game.JUNCTIONING);
		// At the next junction the timer starts at RoadEnd / SpawnTime, within 0.1.
		Assert.Equal(Game.RoadEnd / Game.SpawnTime, Game.TimeLeft, 0.1f);
		Assert.Equal("Stand", Hero.STATE);
		Assert.Null(GameObject.Find("EndScreen"));
	}

	[Fact]
	public void MissionsAndAchievementsCountDuringPlay()
	{
		// Counters start one short of their thresholds, so the punches and the cat below each
		// complete an achievement. The car mission's 30-coin reward raises Coin from 5 to 35.
		Run(12, "MAmtCar", "1", "MRewardCar", "30", "Coin", "5", "ACat", "49", "APolice", "19", "AOilTank", "19", "Sucker", "2");
		Hero.SuckerCD = 60;
		Hero.StackedSucker = 10;
		Hero.APunch = new UnityScript.Lang.Array("Car", "DrunkCar");
		Put(Prefabs.CarEFF, 0, 2);
		Play.Do("wait 0.5");
		Put(Prefabs.DrunkEFF, 0, 2);
		Play.Do("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("APunch"));
		Assert.Equal(1, PlayerPrefs.GetInt("MCurCar"));
		Assert.Equal(35, PlayerPrefs.GetInt("Coin"));
		Put(Prefabs.PoliceEFF, 0, 2);
		Play.Do("wait 0.5");
		Assert.Equal(20, PlayerPrefs.GetInt("APolice"));
		Put(Prefabs.OilTankEFF, 0, 2);
		Play.Do("wait 0.5");
		Assert.Equal(20, PlayerPrefs.GetInt("AOilTank"));
		Hero.SuckerCD = 0;
		Put(Prefabs.CatEFF, 0, 2);
		Play.Do("wait 0.5");
		Assert.Equal(50, PlayerPrefs.GetInt("ACat"));
		System.Collections.Generic.List<string> signs = new System.Collections.Generic.List<string>();
		foreach (GameObject go in Engine.Objects()) if (go.GetComponent<AchievementSign_Code>() != null) signs.Add(go.GetComponent<AchievementSign_Code>().Tip.text);
		Assert.Contains("DAILY MISSION COMPLETE!", signs);
		Assert.Contains("I SHOT THE SHERIFF", signs);
		Assert.Contains("EXPLOSIVE EXCITEMENT", signs);
		Assert.Contains("CAT WHISPERER", signs);
		Assert.Contains("PUNCH OUT", signs);
	}

	[Fact]
	public void AdsOnAndroidAreRequestedAtTheEndScreenAndTheMenuAndNeverShown()
	{
		Run(3);
		// Android is chosen after the stage starts. The end screen requests a page ad and the menu
		// requests a banner; the log records both and no ad loads.
		Application.platform = RuntimePlatform.Android;
		Hero.Fuel = 0;
		Put(Prefabs.CarEFF, 0, 2);
		Play.Do("wait 1", "key Space");
		Assert.Contains("AdMob: page requested, no ad loads", Engine.Log);
		Play.Do("click HomeBtn", "wait 1", "click StageBtn");
		Assert.Contains("AdMob: banner requested, no ad loads", Engine.Log);
		Assert.Contains("AdMob: banner hidden", Engine.Log);
		// On Android the leaderboard button is gone from the menu.
		Assert.Null(GameObject.Find("LeaderBtn"));
	}

	[Fact]
	public void EffectsFadeAndGo()
	{
		Play.Start(Scenes.Menu);
		Play.Do("wait 1");
		// After a second in the menu, the first instruction text is wrapped into two lines.
		Assert.Equal("SWIPE OR PRESS LEFT AND\nRIGHT TO CHANGE LANES", Play.Text("Instructions1").text);
		Run(10);
		Play.Do("wait 2");
		// The stage title is gone two seconds into the run.
		Assert.Equal(0, Count("ExpanderText(Clone)"));
		Put(Prefabs.CarEFF, 0.8f, 2);
		Play.Do("wait 0.4");
		GameObject word = GameObject.Find("PunchEFF(Clone)");
		Assert.Equal(1, word.GetComponent<ArtWord_Code>().STATE);
		// A graze shows a word effect whose sprite name starts with Graze, and it is destroyed
		// within 1.5 seconds.
		Assert.StartsWith("Graze", word.GetComponent<SpriteRenderer>().sprite.name);
		Play.Do("wait 1.5");
		Assert.True(word == null);
		GameObject boom = (GameObject)Object.Instantiate(Prefabs.CarEFF.GetComponent<Car_Code>().BoomEFF, Vector3.zero, Quaternion.identity);
		Play.Do("wait 0.1");
		// A car's boom effect shows metal bits and is gone within a second.
		Assert.StartsWith("MetalBitCar", boom.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		Play.Do("wait 1");
		Assert.True(boom == null);
	}
}
