// "MenuScene": every page, button and box that Menu_Code and the menu scripts name. Pages lie side by side in
// the world and the camera moves between them, as in the Unity scene.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Power-up p has one index everywhere below. Setup icon p sits at x = -4 + 2p. Shop entry p
	/// sits at y = -4p and takes prices[p] and levels[p]. The names also become object names such
	/// as ShockwaveTip, ShockwaveUp and ShockwaveLevel1.
	/// </summary>
	static readonly string[] Powerups = { "Shockwave", "Squeaky", "Sucker", "Street", "Showtiem" };

	/// <summary>
	/// Builds the whole menu scene from nothing. Menu_Code and the page scripts reach some objects
	/// through the fields set here. Buttons without a field are reached by their object name, as
	/// Commands.Click does.
	/// </summary>
	static void BuildMenu()
	{
		// The camera sits at z -10, so a child at local z 10 ends up at world z 0, the depth of
		// the pages.
		GameObject cam = Obj("Main Camera", null, 0, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>().clip = new AudioClip("MainMenu");
		// Menu_Code and Missions_Code share the camera object, and menu.Missions links them.
		Missions_Code missions = cam.AddComponent<Missions_Code>();
		Menu_Code menu = cam.AddComponent<Menu_Code>();
		// The camera starts over the Play page at the origin, and the Play icon is the one given
		// the active sprite.
		menu.STATE = "Main";
		menu.Missions = missions;
		menu.ActiveIcon = new Sprite("ActiveIcon");
		menu.InactiveIcon = new Sprite("InactiveIcon");
		menu.OnBtn = new Sprite("On");
		menu.OffBtn = new Sprite("Off");
		// Coin pack pictures come in the order of the coin shop's buy buttons: 200, 500, 1000 and
		// 2000 coins.
		menu.Coins1 = new Sprite("Coins200");
		menu.Coins2 = new Sprite("Coins500");
		menu.Coins3 = new Sprite("Coins1000");
		menu.Coins4 = new Sprite("Coins2000");

		// What follows the camera: the coin count, the help and facebook icons, the coin shop button.
		Transform lgui = Obj("LGUI", cam.transform, -8, 4, 10).transform;
		// LGUI and RGUI are camera children 8 left and right of centre. CoinBox at local x -2 in
		// RGUI therefore sits 6 right of the view's centre.
		Transform rgui = Obj("RGUI", cam.transform, 8, 4, 10).transform;
		Text("CoinBox", rgui, -2, 0);
		Art(Obj("CoinPic", lgui, 1, 0));
		menu.FBIcon = Button("FBIcon", cam.transform, -1, 4);
		menu.HelpIcon = Button("HelpBtn", cam.transform, 1, 4);
		menu.CoinIcon = Button("CoinShopBtn", cam.transform, 3, -4);
		// Button takes no z, so these three are moved to local z 10 afterwards, the same depth as
		// LGUI and RGUI.
		menu.FBIcon.transform.localPosition = new Vector3(-1, 4, 10);
		menu.HelpIcon.transform.localPosition = new Vector3(1, 4, 10);
		menu.CoinIcon.transform.localPosition = new Vector3(3, -4, 10);

		// The page icons are not parented to the camera. Left to right they are Shop, Play and
		// Option, the order of the pages at x -17.7, 0 and 17.7.
		menu.MainIcons = Obj("MainIcons", null, 0, -4.5f);
		menu.ShopIcon = Art(Obj("ShopIcon", menu.MainIcons.transform, -1, 0), menu.InactiveIcon).gameObject;
		menu.PlayIcon = Art(Obj("PlayIcon", menu.MainIcons.transform, 0, 0), menu.ActiveIcon).gameObject;
		menu.OptionIcon = Art(Obj("OptionIcon", menu.MainIcons.transform, 1, 0), menu.InactiveIcon).gameObject;

		// Play page: stages, challenges, endless and today's missions; the rate page over it.
		Transform play = Obj("PlayPage", null, 0, 0).transform;
		menu.TargetPage = play.gameObject;
		Button("StageBtn", play, 0, 2);
		Button("ChallBtn", play, 0, 0);
		Button("EndlessBtn", play, 0, -2);
		// Three mission rows sit at y 2, 0 and -2: the tick at x 3, the text at 4 and the reward
		// at 7.
		missions.MissionBox1 = Text("MissionBox1", play, 4, 2);
		missions.MissionBox2 = Text("MissionBox2", play, 4, 0);
		missions.MissionBox3 = Text("MissionBox3", play, 4, -2);
		missions.Mission1Reward = Text("Mission1Reward", play, 7, 2);
		missions.Mission2Reward = Text("Mission2Reward", play, 7, 0);
		missions.Mission3Reward = Text("Mission3Reward", play, 7, -2);
		missions.Tick1 = Art(Obj("Tick1", play, 3, 2)).gameObject;
		missions.Tick2 = Art(Obj("Tick2", play, 3, 0)).gameObject;
		missions.Tick3 = Art(Obj("Tick3", play, 3, -2)).gameObject;
		// The rate prompt starts inactive at local z -3, nearer the camera than the Play buttons
		// it covers.
		menu.RatePage = Off(Obj("RatePage", play, 0, 0, -3));
		Text("RateTip", menu.RatePage.transform, 0, 2, "ENJOYING THE GAME? RATE IT!");
		Button("RateYesBtn", menu.RatePage.transform, -2, 0);
		Button("RateLaterBtn", menu.RatePage.transform, 0, 0);
		Button("RateNoBtn", menu.RatePage.transform, 2, 0);

		// Setup: the five power-ups to drag onto the arms, and Play. Built before the shop, whose tooltip
		// takes a power-up's name while it is open, so that Find gets the icon.
		Transform setup = Obj("SetupPage", null, 0, -50).transform;
		setup.gameObject.AddComponent<Animator>().enabled = false;
		Button("BackBtn", setup, -6, -4);
		Button("PlayBtn", setup, 6, -4);
		Text("LeftArm", setup, -4, -3, "LEFT ARM");
		Text("RightArm", setup, 4, -3, "RIGHT ARM");
		for (int p = 0; p < 5; p++)
		{
			// Icons sit at x -4, -2, 0, 2 and 4, with the collider off and the sprite hidden.
			// Commands.Clickable skips objects whose collider is disabled, so none can be touched
			// until something turns it on.
			GameObject icon = Button(Powerups[p], setup, -4 + 2 * p, 0, false);
			icon.GetComponent<SpriteRenderer>().enabled = false;
		}

		// Shop page and the power-up, skill and outfit pages of the shop.
		Transform shop = Obj("ShopPage", null, -17.7f, 0).transform;
		Button("ShopBtn", shop, 0, 0);
		menu.ShopArrows = Art(Obj("ShopArrows", shop, 0, 2)).gameObject;
		// ShopGUI sits on the shop row at y 15, and the sub-pages there are 17.7 apart: Powerups
		// at -50, Skills at -32.3 and Outfits at -67.7. The GUI is at z -0.5, in front of them.
		menu.ShopGUI = Obj("ShopGUI", null, -50, 15, -0.5f);
		// This one back button is kept so the power-up and skill tooltips are given the same
		// object.
		GameObject shopBack = Button("BackBtn", menu.ShopGUI.transform, -6, -4);
		Button("PowerupsBtn", menu.ShopGUI.transform, -2, 4);
		Button("SkillsBtn", menu.ShopGUI.transform, 0, 4);
		Button("OutfitsBtn", menu.ShopGUI.transform, 2, 4);
		// MONEH gets two animator states, Idle and Play, and every power-up entry receives it.
		menu.MONEH = Anim(Obj("MONEH", menu.ShopGUI.transform, 0, -3), "Idle", "Play");
		BuildPowerupShop(menu, shopBack);
		BuildSkills(menu, shopBack);
		Obj("OutfitsPage", null, -67.7f, 15);

		// Option page.
		Transform option = Obj("OptionPage", null, 17.7f, 0).transform;
		// The music, sound and game centre buttons start with the On sprite. GameCBtn is nested in
		// its own GameCenterBtn holder.
		Button("MusicBtn", option, -2, 2).GetComponent<SpriteRenderer>().sprite = menu.OnBtn;
		Button("SoundBtn", option, 2, 2).GetComponent<SpriteRenderer>().sprite = menu.OnBtn;
		Button("GameCBtn", Obj("GameCenterBtn", option, 0, 0).transform, 0, 0).GetComponent<SpriteRenderer>().sprite = menu.OnBtn;
		Button("LeaderBtn", option, 0, -1);
		Button("AchieveBtn", option, -3, -2);
		Button("CreditsBtn", option, 0, -2);
		Button("RestartBtn", option, 3, -2);
		// The game centre script lives on a root object named KTGameCenter, apart from every page.
		Obj("KTGameCenter").AddComponent<GaemCenter>();

		// Stage pages: the worlds, then four stages in each world.
		Transform stage = Obj("StagePage", null, 0, -12.5f).transform;
		Button("BackBtn", stage, -6, -4);
		// World w's button sits at x = -6 + 3w, from -3 to 9. Only World1 starts with its collider
		// on. Worlds 2 to 5 get a back picture at z -0.1 and a lock at z -0.2 in front of their
		// button.
		for (int w = 1; w <= 5; w++)
		{
			Button("World" + w, stage, -6 + 3 * w, 0, w == 1);
			if (w > 1) { Art(Obj("WorldB" + w, stage, -6 + 3 * w, 0, -0.1f)); Art(Obj("LockW" + w, stage, -6 + 3 * w, 0, -0.2f)); }
			// World pages lie on row y -25 at x = (w - 3) * 17.7: world 1 at -35.4, world 3 at 0
			// and world 5 at 35.4.
			Transform world = Obj("World" + w + "Page", null, (w - 3) * 17.7f, -25).transform;
			// World w holds stages 4w-3 to 4w. For world 2 that is stages 5 to 8, at x -4.5, -1.5,
			// 1.5 and 4.5, named 05Btn to 08Btn by the two-digit format. Only stage 1 is
			// clickable, and each later stage gets a lock.
			for (int s = 4 * w - 3; s <= 4 * w; s++)
			{
				Button(s.ToString("00") + "Btn", world, -7.5f + 3 * (s - 4 * w + 4), 0, s == 1);
				if (s > 1) Art(Obj("LockS" + s, world, -7.5f + 3 * (s - 4 * w + 4), 0, -0.1f));
			}
		}
		// StageGUI shares the world pages' row at z -1. Its world icons sit at x -1, -0.5, 0, 0.5
		// and 1, all with the inactive sprite.
		menu.StageGUI = Obj("StageGUI", null, 0, -25, -1);
		Button("BackBtn", menu.StageGUI.transform, -6, -4);
		GameObject[] worldIcons = new GameObject[5];
		for (int w = 0; w < 5; w++) worldIcons[w] = Art(Obj("World" + (w + 1) + "Icon", menu.StageGUI.transform, -1 + 0.5f * w, -4.5f), menu.InactiveIcon).gameObject;
		menu.World1Icon = worldIcons[0]; menu.World2Icon = worldIcons[1]; menu.World3Icon = worldIcons[2]; menu.World4Icon = worldIcons[3]; menu.World5Icon = worldIcons[4];

		// Challenges and endless.
		Transform chall = Obj("ChallPage", null, 17.7f, -12.5f).transform;
		Button("BackBtn", chall, -6, -4);
		SpriteRenderer[] challPics = new SpriteRenderer[4];
		TextMesh[] challBoxes = new TextMesh[4];
		for (int c = 0; c < 4; c++)
		{
			// The four challenge buttons sit at x -4.5, -1.5, 1.5 and 4.5, each with its status
			// text 1.5 below.
			challPics[c] = Button("Chall" + (c + 1) + "Btn", chall, -4.5f + 3 * c, 0).GetComponent<SpriteRenderer>();
			challBoxes[c] = Text("Chall" + (c + 1) + "Box", chall, -4.5f + 3 * c, -1.5f, "NOT COMPLETED");
		}
		menu.Chall1 = challPics[0]; menu.Chall2 = challPics[1]; menu.Chall3 = challPics[2]; menu.Chall4 = challPics[3];
		menu.Chall1Box = challBoxes[0]; menu.Chall2Box = challBoxes[1]; menu.Chall3Box = challBoxes[2]; menu.Chall4Box = challBoxes[3];
		Transform endless = Obj("EndlessPage", null, -17.7f, -12.5f).transform;
		Button("BackBtn", endless, -6, -4);
		Button("EndlessBtn", endless, 0, -2);
		menu.ScoreBox = Text("EndlessScore", endless, 0, 2);
		menu.DistBox = Text("EndlessDist", endless, 0, 1);

		// Restart, achievements, credits.
		Transform restart = Obj("RestartPage", null, 17.7f, 12.5f).transform;
		Text("RestartTip", restart, 0, 2, "DELETE ALL PROGRESS?");
		Button("YesBtn", restart, -2, 0);
		Button("NoBtn", restart, 0, 0);
		Button("QuitBtn", restart, 2, 0);
		BuildAchievements(menu);
		Transform credits = Obj("CreditsPage", null, 0, -75).transform;
		Button("BackBtn", credits, -6, -4);
		// The credits text starts inactive, 4 below the page centre, and the menu is given its
		// Credits_Code.
		GameObject roll = Off(Obj("Credits", credits, 0, -4));
		roll.AddComponent<TextMesh>().text = "ALRILIO\n\nA GAME BY THE ALRILIO TEAM\n\nTHANK YOU FOR PLAYING";
		menu.Credits = roll.AddComponent<Credits_Code>();

		// Help pages.
		Transform help = Obj("HelpPage", null, 0, 30).transform;
		Button("BackBtn", help, -6, -4);
		Button("InstructionsBtn", help, -3, 0);
		Button("ResourcesBtn", help, 0, 0);
		Button("ObstaclesBtn", help, 3, 0);
		string[] instructions = { "SWIPE OR PRESS LEFT AND RIGHT TO CHANGE LANES", "BOOST TO RUN FASTER: IT USES FUEL, FOOD REFUELS", "REACH THE JUNCTION BEFORE THE TIMER RUNS OUT" };
		string[] obstacles = { "CARS AND ROADBLOCKS HURT: DODGE THEM CLOSELY FOR A CLOSE SHAVE", "MANHOLES, DRUNK CARS AND OIL TANKERS ARE WORSE", "PUNCH THE POLICE AND THEY CHASE YOU" };
		// Instruction page i sits at x 17.7i on row y 30, and obstacle page i on row y 45. Every
		// page has Home. Only pages 2 and 3 get Back, and only pages 1 and 2 get Next.
		for (int i = 1; i <= 3; i++)
		{
			Transform page = Obj("InstructionsHelpPage" + i, null, 17.7f * i, 30).transform;
			HelpText("Instructions" + i, page, instructions[i - 1]);
			Button("HomeBtn", page, -6, -4);
			if (i > 1) Button("BackBtn", page, 4, -4);
			if (i < 3) Button("NextBtn", page, 6, -4);
			page = Obj("ObstaclesHelpPage" + i, null, 17.7f * i, 45).transform;
			page.gameObject.AddComponent<Animator>().enabled = false;
			HelpText("Obstacles" + i, page, obstacles[i - 1]);
			Button("HomeBtn", page, -6, -4);
			if (i > 1) Button("BackBtn", page, 4, -4);
			if (i < 3) Button("NextBtn", page, 6, -4);
		}
		// The resources page stands alone at x 0 on the obstacle row, with a disabled Animator
		// like the obstacle pages.
		Transform resources = Obj("ResourcesHelpPage", null, 0, 45).transform;
		resources.gameObject.AddComponent<Animator>().enabled = false;
		HelpText("Resources", resources, "COINS BUY POWER-UPS, CATS RAISE THE MULTIPLIER, VODKA MAKES YOU INVINCIBLE");
		Button("HomeBtn", resources, -6, -4);

		// Coin shop: prices from the store, and the page shown when the store reports an item.
		Transform coinShop = Obj("CoinShopPage", null, 0, 60).transform;
		Button("BackBtn", coinShop, -6, -4);
		// The buy buttons follow Coins1 to Coins4 at x -4.5, -1.5, 1.5 and 4.5, each with its
		// price text 1.5 below.
		Button("Buy200CoinBtn", coinShop, -4.5f, 0);
		Button("Buy500CoinBtn", coinShop, -1.5f, 0);
		Button("Buy1KCoinBtn", coinShop, 1.5f, 0);
		Button("Buy2KCoinBtn", coinShop, 4.5f, 0);
		menu.Shop1Price = Text("Shop1Price", coinShop, -4.5f, -1.5f);
		menu.Shop2Price = Text("Shop2Price", coinShop, -1.5f, -1.5f);
		menu.Shop3Price = Text("Shop3Price", coinShop, 1.5f, -1.5f);
		menu.Shop4Price = Text("Shop4Price", coinShop, 4.5f, -1.5f);
		// The purchased page stays active at local z 2, behind the buy buttons. The store's
		// CompletePurchase finds PurchasedItem with GameObject.Find, so that name must stay.
		menu.PurchasedPage = Obj("PurchasedPage", coinShop, 0, 0, 2);
		menu.PurchasedItem = Text("PurchasedItem", menu.PurchasedPage.transform, 0, 2);
		menu.BoughtPic = Art(Obj("BoughtPic", menu.PurchasedPage.transform, 0, 0));
	}

	// A help page's long text, wrapped by WordWrap_Code to the page's width.
	static void HelpText(string name, Transform page, string text)
	{
		// With Amt 24, the tests expect the first instruction text to break after SWIPE OR PRESS
		// LEFT AND, which is 23 characters.
		Text(name, page, 0, 2, text).gameObject.AddComponent<WordWrap_Code>().Amt = 24;
	}

	/// <summary>
	/// Builds the power-up shop page at -50, 15 with five entries. Every PowerupTip_Code shares the
	/// same tooltip, its three texts, the yes button, MONEH and the back button, so those texts
	/// hold one power-up's data at a time.
	/// </summary>
	static void BuildPowerupShop(Menu_Code menu, GameObject back)
	{
		Transform page = Obj("PowerupsPage", null, -50, 15).transform;
		menu.PowerupList = Obj("PowerupList", page, 0, 0);
		// The tooltip starts inactive at local z -1, in front of the list.
		GameObject tooltip = Off(Obj("PowerTooltip", page, 0, 0, -1));
		TextMesh cur = Text("CurTip", tooltip.transform, -3, 1), next = Text("NextTip", tooltip.transform, 3, 1), price = Text("ShowPrice", tooltip.transform, 0, -1);
		GameObject yes = Button("YesBuy", tooltip.transform, -1, -3);
		Button("NoBuy", tooltip.transform, 1, -3);
		// Prices follow Powerups: Shockwave 500, Squeaky 500, Sucker 750, Street 1000 and Showtiem
		// 1000.
		int[] prices = { 500, 500, 750, 1000, 1000 };
		// Row p holds the four level texts for Powerups[p] and is copied into lvl1 to lvl4.
		string[][] levels = {
			new[] { "A shockwave wipes out the vehicles in your lane", "The shockwave travels faster", "The shockwave travels even faster and spares the food", "Three shockwaves cover the lanes beside you" },
			new[] { "Time slows down a little", "Time slows down more", "Time slows down a lot", "Time almost stops while you keep your speed" },
			new[] { "Your next punch lasts 5 seconds", "Your next punch lasts 10 seconds", "Your next punch lasts 15 seconds", "Punched things plough through everything for 20 seconds" },
			new[] { "The nearest vehicle turns into coins or food", "Two vehicles turn into coins or food", "Three vehicles turn into coins or food", "Four vehicles turn, and the coins fly to you" },
			new[] { "Five seconds of invincibility", "Showtime saves a quarter of your fuel", "Showtime saves half of your fuel", "Showtime saves all of your fuel" } };
		for (int p = 0; p < 5; p++)
		{
			// Entries stack 4 apart down the list, from y 0 to -16.
			GameObject entry = Button(Powerups[p] + "Tip", menu.PowerupList.transform, 0, -4 * p);
			PowerupTip_Code tip = entry.AddComponent<PowerupTip_Code>();
			tip.Powerup = Powerups[p];
			tip.Price = prices[p];
			tip.lvl1 = levels[p][0]; tip.lvl2 = levels[p][1]; tip.lvl3 = levels[p][2]; tip.lvl4 = levels[p][3];
			tip.PriceBox = Text(Powerups[p] + "Price", entry.transform, 3, 0);
			SpriteRenderer[] pips = new SpriteRenderer[4];
			// Four level pips sit at x -3, -2.5, -2 and -1.5 under the entry, all hidden at first.
			for (int i = 0; i < 4; i++) { pips[i] = Art(Obj(Powerups[p] + "Level" + (i + 1), entry.transform, -3 + 0.5f * i, -1)); pips[i].enabled = false; }
			tip.Icon1 = pips[0]; tip.Icon2 = pips[1]; tip.Icon3 = pips[2]; tip.Icon4 = pips[3];
			tip.ShowPrice = price; tip.CurTip = cur; tip.NextTip = next;
			tip.MONEH = menu.MONEH;
			tip.Tooltip = tooltip;
			tip.YesBtn = yes;
			tip.BackBtn = back;
			tip.UpIcon = new Sprite(Powerups[p] + "Up");
			tip.DownIcon = new Sprite(Powerups[p] + "Down");
			// The background is the sprite renderer that Button already added to the entry.
			tip.BackGround = entry.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Builds the skills page at -32.3, 15: a skill point count, a respec prompt, and one tooltip
	/// shared by five skill buttons at x -4 to 4.
	/// </summary>
	static void BuildSkills(Menu_Code menu, GameObject back)
	{
		Transform page = Obj("SkillsPage", null, -32.3f, 15).transform;
		TextMesh points = Text("SkillPointBox", page, 5, 3);
		Button("SkillPointsBtn", page, 5, 2);
		// The respec prompt at z -2 and the tooltip at z -1 both start inactive, and the prompt
		// lies nearer the camera.
		menu.RespecPage = Off(Obj("RespecPage", page, 0, 0, -2));
		Text("RespecTip", menu.RespecPage.transform, 0, 2, "RESET YOUR SKILLS FOR 2000 COINS?");
		Button("YesRespecBtn", menu.RespecPage.transform, -2, 0);
		Button("NoRespecBtn", menu.RespecPage.transform, 2, 0);
		GameObject tooltip = Off(Obj("SkillTooltip", page, 0, 0, -1));
		TextMesh title = Text("SkillTitle", tooltip.transform, 0, 3), tipText = Text("SkillTip", tooltip.transform, 0, 1);
		SpriteRenderer icon = Art(Obj("SkillIcon", tooltip.transform, -4, 2));
		GameObject yes = Button("YesSkill", tooltip.transform, -1, -3);
		Button("NoBuy", tooltip.transform, 1, -3);
		// skills[s] and tips[s] belong together. Each skill's On and Off sprites take its name.
		string[] skills = { "Greed", "Haste", "Midas", "Wolf", "Jugger" };
		string[] tips = { "Coins give double points while you boost", "Boosting uses half the fuel", "Food turns into coins and coins count twice while you boost",
			"Coins and food fly to you while you boost", "Boosting keeps your speed after you stop and hits do not slow you" };
		for (int s = 0; s < 5; s++)
		{
			// The script goes on the button itself, so BackGround is the button's own renderer.
			SkillTooltip_Code skill = Button(skills[s], page, -4 + 2 * s, 0).AddComponent<SkillTooltip_Code>();
			skill.Skill = skills[s];
			skill.SkillTip = tips[s];
			skill.Tip = tipText; skill.Title = title; skill.SkillPointBox = points;
			skill.Tooltip = tooltip; skill.TooltipIcon = icon; skill.YesBtn = yes; skill.BackBtn = back;
			skill.OnIcon = new Sprite(skills[s] + "On");
			skill.OffIcon = new Sprite(skills[s] + "Off");
			skill.BackGround = skill.GetComponent<SpriteRenderer>();
		}
	}

	/// <summary>
	/// Builds the achievements page at 35.4, 12.5 and links it both ways with the menu. The script
	/// starts disabled and the icon list starts inactive.
	/// </summary>
	static void BuildAchievements(Menu_Code menu)
	{
		Transform page = Obj("AchievePage", null, 35.4f, 12.5f).transform;
		Button("BackBtn", page, -6, -4);
		Achievements_Code a = page.gameObject.AddComponent<Achievements_Code>();
		a.enabled = false;
		a.Code = menu;
		menu.Achievements = a;
		a.AchieveTip = Text("AchieveTip", page, 0, -2);
		a.AchieveList = Off(Obj("AchieveList", page, 0, 1));
		a.List1 = Obj("List1", a.AchieveList.transform, 0, 0);
		a.List2 = Obj("List2", a.AchieveList.transform, -50, 0);
		// Icon n sits where the list shows its tip: 1 to 15 at 5n left of the start, 16 to 20 to the right.
		for (int n = 1; n <= 20; n++)
		{
			// Icon 1 sits at local x 0 in List1 and icon 15 at 70. Icon 16 sits at 25 - 50 = -25
			// in List2 and icon 20 at 5 - 50 = -45. Each icon starts Locked.
			float x = n <= 15 ? 5 * (n - 1) : 5 * (21 - n);
			Art(Obj("AchieveIcon" + n, (n <= 15 ? a.List1 : a.List2).transform, n <= 15 ? x : x - 50, 0), new Sprite("Locked"));
		}
		// One description per achievement. Ach13's 20 oil tankers match the 20 that OilTank_Code
		// counts in AOilTank.
		a.Ach1 = "Respawn in endless mode"; a.Ach2 = "Perform 50 close shaves"; a.Ach3 = "Watch the credits to the end";
		a.Ach4 = "Learn a second-tier skill"; a.Ach5 = "Punch 20 police cars"; a.Ach6 = "Max out all five power-ups";
		a.Ach7 = "Max out a power-up"; a.Ach8 = "Boost for 1000 meters in one go"; a.Ach9 = "Collect 50 cats";
		a.Ach10 = "Score 1000000 points in one run"; a.Ach11 = "Collect 1000000 coins"; a.Ach12 = "Punch 20 things while drunk on vodka";
		a.Ach13 = "Punch 20 oil tankers"; a.Ach14 = "Eat 1000 hotdogs"; a.Ach15 = "Eat 1000 ice creams";
		a.Ach16 = "Let every kind of thing pass you by untouched"; a.Ach17 = "Run the length of the equator"; a.Ach18 = "Punch every kind of thing";
		a.Ach19 = "Run 5000 meters in one go"; a.Ach20 = "Finish stage 20";
	}
}
