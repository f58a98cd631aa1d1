// "GameScene": the camera with Game_Code and Level_Code, the HUD, Alrilio and his barrel, the on-screen
// buttons, the end screen and pause menu, and every prefab the scripts instantiate.
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>
	/// Runs inside Engine.Build when the scene loads, so no OnEnable reaches these scripts until
	/// the whole scene exists. Objects handed to Engine.Prefab leave the live list and serve only
	/// as templates that scripts clone; everything else stays in the scene.
	/// </summary>
	static void BuildGame()
	{
		// The camera is tagged MainCamera because Camera.main only returns an active, enabled
		// camera with that tag. The HUD below hangs off it at local z 10, which, with the camera
		// at z -10, puts it on the world plane z 0 that Commands.Move points into.
		GameObject cam = Obj("TheEye", null, 0, 16, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		AudioSource music = cam.AddComponent<AudioSource>();
		music.clip = new AudioClip("BGM");
		music.loop = true;
		Game_Code game = cam.AddComponent<Game_Code>();
		Level_Code level = cam.AddComponent<Level_Code>();
		Missions_Code missions = cam.AddComponent<Missions_Code>();
		level.Game = game;
		game.Missions = missions;
		game.SpawnTime = 3;
		game.RespawnPrice = 500;
		game.NewJunctionSFX = new AudioClip("NewJunction");
		game.PassSFX = new AudioClip("Pass");
		game.FailSFX = new AudioClip("Fail");
		game.WarningBGM = new AudioClip("WarningBGM");
		game.ShowtiemBGM = new AudioClip("ShowtiemBGM");
		game.WinSpr = new Sprite("Win"); game.LoseSpr = new Sprite("Lose"); game.RespawnSpr = new Sprite("Respawn");
		game.NextStageSpr = new Sprite("NextStage"); game.NoStageSpr = new Sprite("NoStage");

		// HUD.
		Transform hud = cam.transform;
		// LGUI and RGUI are empty anchors 8 units left and right of the camera. The score,
		// distance and coin boxes set on Alrilio below hang under LGUI, and the multiplier and
		// bars hang under RGUI, so moving an anchor moves its whole column.
		Transform lgui = Obj("LGUI", hud, -8, 0, 10).transform, rgui = Obj("RGUI", hud, 8, 0, 10).transform;
		game.TopGUI = Obj("TopGUI", hud, 0, 6, 10);
		game.TimeBox = Text("TimeLeft", game.TopGUI.transform, -1, 0).gameObject;
		game.DistBox = Text("DistLeft", game.TopGUI.transform, 1, 0).gameObject;
		// The flash starts inactive and fully transparent (alpha 0); Off only deactivates the
		// object, so Art can still add the renderer to it afterwards.
		game.WhiteFlash = Off(Obj("WhiteFlash", hud, 0, 0, 9));
		Art(game.WhiteFlash).color = new Color(1, 1, 1, 0);
		Art(Obj("Thumbs", hud, 0, -2, 10));
		// DieScene gets a bare SpriteRenderer with no sprite, unlike the objects made through Art,
		// so it shows nothing until a script assigns one.
		GameObject dieScene = Obj("DieScene", hud, 0, 0, 8);
		dieScene.AddComponent<SpriteRenderer>();
		GameObject squeaky = Off(Obj("SqueakyEFF", hud, 0, 0, 9));
		Art(squeaky).color = new Color(1, 1, 1, 0);

		// Each on-screen button is a sprite with an enabled collider, which is what
		// Commands.Clickable needs to find it by name; the FunctionTask string is what tells the
		// three MouseEvent_Code instances apart.
		Button("LeftBtn", hud, -6, -4).AddComponent<MouseEvent_Code>().FunctionTask = "Left";
		Button("RightBtn", hud, 6, -4).AddComponent<MouseEvent_Code>().FunctionTask = "Right";
		Button("BoostBtn", hud, 0, -4).AddComponent<MouseEvent_Code>().FunctionTask = "Boost";
		Sprite paused = new Sprite("Paused"), unpaused = new Sprite("Unpaused");
		// The pause button starts on the Paused sprite; the same two sprite instances go to
		// Alrilio_Code below as PausedIcon and UnpausedIcon.
		GameObject pauseBtn = Button("PauseBtn", hud, 7, 4);
		pauseBtn.GetComponent<SpriteRenderer>().sprite = paused;
		pauseBtn.AddComponent<MouseEvent_Code>().FunctionTask = "Pause";
		// Deactivating the menu makes its children inactive in the hierarchy, so Clickable cannot
		// find QuitBtn until PauseMenu is activated; its z of 7 puts it nearer the camera than the
		// HUD at 10.
		GameObject pauseMenu = Off(Obj("PauseMenu", hud, 0, 0, 7));
		Text("PausedText", pauseMenu.transform, 0, 2, "PAUSED");
		Button("QuitBtn", pauseMenu.transform, 0, 0).AddComponent<MouseEvent_Code>().FunctionTask = "Quit";

		// End screen.
		game.EndScreen = Off(Obj("EndScreen", hud, 0, 0, 6));
		// The end screen and all its children start hidden, and at z 6 it sits in front of both
		// the pause menu and the HUD.
		Transform end = game.EndScreen.transform;
		game.EndSign = Art(Obj("EndSign", end, 0, 3));
		// NextBtn is stored as game.GeneticBtn and gets a MouseEvent_Code with no FunctionTask set
		// here, unlike the restart and home buttons.
		game.GeneticBtn = Button("NextBtn", end, 4, -4);
		game.GeneticBtn.AddComponent<MouseEvent_Code>();
		Button("RestartBtn", end, 0, -4).AddComponent<MouseEvent_Code>().FunctionTask = "Restart";
		Button("HomeBtn", end, -4, -4).AddComponent<MouseEvent_Code>().FunctionTask = "Home";
		game.DistCount = Text("EndDistance", end, -3, 1);
		game.ScoreBox = Text("EndScore", end, -3, 0);
		game.BestDist = Text("BestDistance", end, 3, 1);
		game.BestScore = Text("BestScore", end, 3, 0);
		game.TotalCoins = Text("TotalCoins", end, 0, -1);
		game.RespawnBox = Text("RespawnPrice", end, 4, -3);
		// The three mission columns sit at x -4, 0 and 4. In each column the tick is one unit left
		// of the mission text and the reward one unit right: Tick1 at -5, MissionBox1 at -4,
		// Mission1Reward at -3.
		missions.MissionBox1 = Text("MissionBox1", end, -4, -2); missions.Mission1Reward = Text("Mission1Reward", end, -3, -2);
		missions.MissionBox2 = Text("MissionBox2", end, 0, -2); missions.Mission2Reward = Text("Mission2Reward", end, 1, -2);
		missions.MissionBox3 = Text("MissionBox3", end, 4, -2); missions.Mission3Reward = Text("Mission3Reward", end, 5, -2);
		missions.Tick1 = Art(Obj("Tick1", end, -5, -2)).gameObject;
		missions.Tick2 = Art(Obj("Tick2", end, -1, -2)).gameObject;
		missions.Tick3 = Art(Obj("Tick3", end, 3, -2)).gameObject;

		// Alrilio, his barrel and his HUD boxes.
		GameObject alrilio = Body("Alrilio", "Player", 0.8f);
		alrilio.AddComponent<AudioSource>();
		// Alrilio is a Body: a trigger box 0.8 units on a side with a rigidbody, tagged Player.
		// The physics step therefore pairs him with every overlapping collider and sends
		// OnTriggerEnter to both objects.
		Alrilio_Code a = alrilio.AddComponent<Alrilio_Code>();
		// Anim gives each state a length of 1 second, and because the first declared state becomes
		// current, the animator starts in Run.
		a.Ani = Anim(alrilio, "Run", "Respawn", "Left", "Right", "Hit", "Cat", "Grazed", "Punch", "Spinning");
		a.STATE = "Waiting";
		a.Code = game;
		a.PedalN = 6; a.PedalB = 12; a.Fuel = 100; a.GrazeDist = 0.6f; a.Squeaked = 1; a.InvulCD = 1;
		a.ScoreBox = Text("Score", lgui, 0, 4).gameObject;
		a.DistBox = Text("Distance", lgui, 0, 3).gameObject;
		a.CoinBox = Text("Coins", lgui, 0, 2).gameObject;
		a.MulBox = Text("Multiplier", rgui, 0, 4).gameObject;
		a.FuelBox = Art(Obj("FuelBar", rgui, 0, 3)).gameObject;
		a.XBox = Art(Obj("XBar", rgui, 0, 2)).gameObject;
		a.HeadFuel = Art(Obj("HeadFuel", rgui, -1, 3)).gameObject;
		a.HeadOn = new Sprite("HeadOn"); a.HeadOff = new Sprite("HeadOff");
		a.PausedIcon = paused; a.UnpausedIcon = unpaused;
		a.PauseMenu = pauseMenu;
		a.DieScene = dieScene;
		a.SqueakyEFF = squeaky.GetComponent<SpriteRenderer>();
		// SuckerEFF is a child of Alrilio, so it keeps his position as he moves.
		a.SuckerEFF = Obj("SuckerEFF", alrilio.transform).AddComponent<ParticleSystem>();
		a.BoostSFX = new AudioClip("Boost"); a.UnboostSFX = new AudioClip("Unboost"); a.NoBoostSFX = new AudioClip("NoBoost");
		// The barrel is a root object of its own, not a child of Alrilio, so it does not follow
		// his position.
		a.Barrel = Obj("Barrel", null, 0, 9.3f, 0);
		Art(a.Barrel);
		// The barrel's single animator state lasts 1.5 seconds and names the animation event
		// Restart. Once playback passes 1.5 s, the engine sends Restart to every script on the
		// barrel, including the Barrel_Code added next, and it sends it again only after the state
		// is played anew.
		a.Barrel.AddComponent<Animator>().AddState("Barrel", 1.5f, "Restart");
		a.Barrel.AddComponent<Barrel_Code>();

		// Boom and Explosion are each built once, and the same two templates go to every vehicle
		// template below (the manhole cover takes only Boom). Explosion's animator starts in its
		// first state, Green.
		GameObject boom = Boom(), explosion = Obj("Explosion");
		Art(explosion);
		Anim(explosion, "Green", "Blue", "Pink", "Bus", "IceCream", "HotDog", "RoadBlock", "Police", "OilTank");
		Engine.Prefab(explosion);
		GameObject food = Body("Food", "Item", 0.6f);
		Food_Code f = food.AddComponent<Food_Code>();
		f.HealAmt = 25; f.HotDog = new Sprite("HotDog");
		f.Ice1 = new Sprite("Ice1"); f.Ice2 = new Sprite("Ice2"); f.Ice3 = new Sprite("Ice3"); f.Ice4 = new Sprite("Ice4"); f.Ice5 = new Sprite("Ice5");
		// Drag 5 scales the food's velocity by 1 - 5 × the fixed step on each physics step. With a
		// 0.02 s step that factor is 0.9, so a moving item loses a tenth of its speed per step.
		food.GetComponent<Rigidbody>().drag = 5;
		Engine.Prefab(food);
		GameObject coin = Coin();

		a.PunchEFF = ArtWord();
		// Engine.Prefab returns the object it was given, so components added after the call still
		// belong to the template and are cloned with it.
		a.AlrilioEFF = Engine.Prefab(Obj("AfterImage"));
		Art(a.AlrilioEFF); a.AlrilioEFF.AddComponent<Animator>(); a.AlrilioEFF.AddComponent<AlrilioEFF_Code>();
		// Shockwave is a Body, so its clones are size-1 trigger boxes with rigidbodies and collide
		// like any other body.
		a.ShockwaveEFF = Engine.Prefab(Body("Shockwave", "Untagged"));
		a.ShockwaveEFF.AddComponent<Shockwave_Code>().Speed = 3;
		a.picEFF = Engine.Prefab(Obj("PowerPic"));
		Art(a.picEFF); a.picEFF.AddComponent<PowerupPic_Code>();
		// FoodEFF and FuelEFF are the same food template that the food car spawns, and CoinEFF is
		// the coin template that the Coiner also uses.
		a.CoinEFF = coin; a.FoodEFF = food; a.FuelEFF = food;

		// Instantiate names a clone after its source plus (Clone), so a cloned power button has to
		// be given to Commands.Clickable as PowerBtn(Clone).
		GameObject powerBtn = Engine.Prefab(Button("PowerBtn", null, 0, 0));
		powerBtn.tag = "Btn";
		powerBtn.AddComponent<MouseEvent_Code>();
		PowerupBtn_Code pb = powerBtn.AddComponent<PowerupBtn_Code>();
		// Count is a child of the template. When the button is cloned, CloneTree copies the child
		// and CopyFields points the clone's Box at that copy instead of at the template's child.
		pb.Box = Text("Count", powerBtn.transform, 0, -1).gameObject;
		pb.ShockwavePic = new Sprite("Shockwave"); pb.SqueakyPic = new Sprite("Squeaky"); pb.SuckerPic = new Sprite("Sucker");
		pb.StreetPic = new Sprite("Street"); pb.ShowtiemPic = new Sprite("Showtiem");
		game.PowerBtn = powerBtn;

		// Road, junction and the spawner with its prefabs.
		game.DirtBlockEFF = Engine.Prefab(Obj("DirtBlock"));
		// Road pieces, bushes, grass blocks and the junction all carry the Road tag.
		game.DirtBlockEFF.tag = "Road";
		Art(game.DirtBlockEFF);
		Road_Code road = game.DirtBlockEFF.AddComponent<Road_Code>();
		// Each chained assignment puts one Sprite instance into all four fields of a row, Road1
		// through Road5 from row to row; the grass rows below follow the same pattern.
		road.Road11 = road.Road12 = road.Road13 = road.Road14 = new Sprite("Road1");
		road.Road21 = road.Road22 = road.Road23 = road.Road24 = new Sprite("Road2");
		road.Road31 = road.Road32 = road.Road33 = road.Road34 = new Sprite("Road3");
		road.Road41 = road.Road42 = road.Road43 = road.Road44 = new Sprite("Road4");
		road.Road51 = road.Road52 = road.Road53 = road.Road54 = new Sprite("Road5");
		// The bush template is raised 0.5 within itself, and in this builder it is referenced only
		// as the grass block's EFF.
		GameObject bush = Engine.Prefab(Obj("Bush", null, 0, 0.5f));
		bush.tag = "Road";
		Art(bush);
		bush.AddComponent<Bush_Code>();
		game.GrassBlockEFF = Engine.Prefab(Obj("GrassBlock"));
		game.GrassBlockEFF.tag = "Road";
		Art(game.GrassBlockEFF);
		Grass_Code grass = game.GrassBlockEFF.AddComponent<Grass_Code>();
		grass.EFF = bush;
		grass.Grass11 = grass.Grass12 = grass.Grass13 = grass.Grass14 = new Sprite("Grass1");
		grass.Grass21 = grass.Grass22 = grass.Grass23 = grass.Grass24 = new Sprite("Grass2");
		grass.Grass31 = grass.Grass32 = grass.Grass33 = grass.Grass34 = new Sprite("Grass3");
		grass.Grass41 = grass.Grass42 = grass.Grass43 = grass.Grass44 = new Sprite("Grass4");
		grass.Grass51 = grass.Grass52 = grass.Grass53 = grass.Grass54 = new Sprite("Grass5");
		// Junction copies DirtBlockEFF and GrassBlockEFF from game, so it has to run after both
		// are assigned above; called earlier, it would copy nulls.
		game.JunctionEFF = Junction(game, boom, explosion);

		// The spawner's EFF fields point at other templates. Those lie outside the spawner's
		// hierarchy, so CopyFields leaves a cloned spawner pointing at the same templates.
		GameObject spawner = Engine.Prefab(Obj("Spawner"));
		Spawner_Code sp = spawner.AddComponent<Spawner_Code>();
		// Car gives each vehicle speed 2, damage 20 and the eight car animator states. The three
		// calls differ only in name, type and SpritePath: Car/Car, Car/Food and DrunkCar/DrunkCar.
		sp.CarEFF = Car("Car", "Car", "Car", boom, explosion);
		sp.FoodEFF = Car("FoodCar", "Car", "Food", boom, explosion);
		sp.FoodEFF.GetComponent<Car_Code>().SpawnEFF = food;
		sp.FoodEFF.GetComponent<Car_Code>().SpawnAmt = 3;
		sp.DrunkEFF = Car("DrunkCar", "DrunkCar", "DrunkCar", boom, explosion);
		// Speed 3 overrides the 2 that Car set on the drunk car's Unit_Code.
		sp.DrunkEFF.GetComponent<Unit_Code>().Speed = 3;
		GameObject smoke = Engine.Prefab(Obj("Smoke"));
		Art(smoke); smoke.AddComponent<AlrilioEFF_Code>();
		sp.DrunkEFF.AddComponent<DrunkCarEFF_Code>().EFF = smoke;
		// The road block template has to exist before Police is built, because the police car
		// takes it as its RoadBlockEFF.
		sp.RoadBlockEFF = RoadBlock(boom, explosion);
		sp.CatEFF = Engine.Prefab(Body("Cat", "Item", 0.6f));
		Cat_Code cat = sp.CatEFF.AddComponent<Cat_Code>();
		cat.Ani = Anim(sp.CatEFF, "Cat", "CatS"); cat.GetSFX = new AudioClip("Meow"); cat.DeadSFX = new AudioClip("Yowl");
		// Manhole returns the hole; the cover template can be reached only through the hole's
		// CoverEFF.
		sp.ManHoleEFF = Manhole(boom);
		sp.PoliceEFF = Police(boom, explosion, sp.RoadBlockEFF);
		// The oil tanker is a size-1 Vehicle body with a Unit_Code at speed 1 and its own
		// two-state animator, rather than a Car_Code.
		sp.OilTankEFF = Engine.Prefab(Body("OilTanker", "Vehicle"));
		Unit_Code tankUnit = Unit(sp.OilTankEFF, "Car", "Drive", 1);
		OilTank_Code tank = sp.OilTankEFF.AddComponent<OilTank_Code>();
		tank.Code = tankUnit; tank.Ani = Anim(sp.OilTankEFF, "OilTanker", "S");
		tank.Dmg = 40; tank.SpeedDeduction = 2; tank.SpeedReduction = 3; tank.ExplosionEFF = explosion;
		// The tanker's own explosion is a 3-unit box with its own Boom_Code values, separate from
		// the shared Boom template, whose Boom_Code is left at its defaults.
		tank.BoomEFF = Engine.Prefab(Body("OilBoom", "Untagged", 3));
		Boom_Code oilBoom = tank.BoomEFF.AddComponent<Boom_Code>();
		oilBoom.BoomCD = 0.3f; oilBoom.Dmg = 30; oilBoom.SpeedDeduction = 2; oilBoom.SpeedReduction = 3;
		sp.VodkaEFF = Engine.Prefab(Body("Vodka", "Item", 0.6f));
		sp.VodkaEFF.AddComponent<Vodka_Code>().Ani = Anim(sp.VodkaEFF, "Vodka", "S");
		game.SpawnerEFF = spawner;

		// The Coiner is a live scene object, not a template, at z 20. It holds the coin template,
		// Alrilio's script and Game_Code.
		GameObject coiner = Obj("Coiner", null, 0, 0, 20);
		Coiner_Code cc = coiner.AddComponent<Coiner_Code>();
		cc.CoinEFF = coin; cc.Code = a; cc.Game = game;

		// Scenery per world.
		for (int i = 0; i < 3; i++)
		{
			// The three clouds sit at x = -20 + 20 × i, that is -20, 0 and 20, and each gets the
			// same five sprites.
			Cloud_Code cloud = Art(Obj("Cloud", null, -20 + 20 * i, 4, 25)).gameObject.AddComponent<Cloud_Code>();
			cloud.A = new Sprite("CloudA"); cloud.B = new Sprite("CloudB"); cloud.C = new Sprite("CloudC"); cloud.D = new Sprite("CloudD"); cloud.E = new Sprite("CloudE");
		}
		// SpritePath and PathMax line up with the resources Skyline/1 to Skyline/3 that
		// RegisterResources adds.
		PicRandomer_Code skyline = Art(Obj("Skyline", null, 0, 6, 30)).gameObject.AddComponent<PicRandomer_Code>();
		skyline.SpritePath = "Skyline/";
		skyline.PathMax = 3;
	}

	/// <summary>
	/// The two Bit children land at x = i - 0.5, that is -0.5 and 0.5, and both sit 0.5 above the
	/// boom's origin.
	/// </summary>
	static GameObject Boom()
	{
		GameObject boom = Engine.Prefab(Obj("Boom"));
		Art(boom);
		boom.AddComponent<Boom_Code>();
		for (int i = 0; i < 2; i++)
		{
			Bit_Code bit = Art(Obj("Bit", boom.transform, i - 0.5f, 0.5f)).gameObject.AddComponent<Bit_Code>();
			bit.SpritePath = "Car"; bit.CD = 0.5f; bit.SpinAmt = 5;
		}
		return boom;
	}

	static GameObject ArtWord()
	{
		GameObject word = Engine.Prefab(Obj("PunchEFF", null, 0, 1, 0));
		Art(word);
		ArtWord_Code w = word.AddComponent<ArtWord_Code>();
		w.Graze1 = new Sprite("Graze1"); w.Graze2 = new Sprite("Graze2"); w.Graze3 = new Sprite("Graze3"); w.Graze4 = new Sprite("Graze4"); w.Graze5 = new Sprite("Graze5");
		w.Multi1 = new Sprite("Multi1"); w.Multi2 = new Sprite("Multi2"); w.Multi3 = new Sprite("Multi3"); w.Multi4 = new Sprite("Multi4");
		return word;
	}

	/// <summary>
	/// The sparkle is a separate template, not a child of the coin, so cloning a coin copies no
	/// sparkle, and the clone's CoinEFF still points at the sparkle template.
	/// </summary>
	static GameObject Coin()
	{
		GameObject coin = Engine.Prefab(Body("Coin", "Item", 0.6f));
		Coin_Code c = coin.AddComponent<Coin_Code>();
		c.STATE = "Stand";
		c.CoinSFX = new AudioClip("Coin");
		c.Ani = Anim(coin, "Coin", "CoinS");
		c.CoinEFF = Engine.Prefab(Obj("CoinSparkle"));
		Art(c.CoinEFF);
		return coin;
	}

	/// <summary>
	/// Each call builds a fresh template, so the plain, food and drunk cars can be tuned apart
	/// afterwards, as the drunk car's speed is.
	/// </summary>
	static GameObject Car(string name, string type, string spritePath, GameObject boom, GameObject explosion)
	{
		GameObject car = Engine.Prefab(Body(name, "Vehicle"));
		Car_Code c = car.AddComponent<Car_Code>();
		c.Code = Unit(car, type, "Drive", 2);
		c.SpritePath = spritePath;
		c.Dmg = 20; c.SpeedDeduction = 1; c.SpeedReduction = 2;
		c.BoomEFF = boom; c.ExplosionEFF = explosion;
		c.Ani = Anim(car, "1S", "1N", "2S", "2N", "3S", "3N", "IceCream", "HotDog");
		return car;
	}

	/// <summary>
	/// Unit is called without a speed here, so the road block's Unit_Code starts in Stand at speed
	/// 0.
	/// </summary>
	static GameObject RoadBlock(GameObject boom, GameObject explosion)
	{
		GameObject block = Engine.Prefab(Body("RoadBlock", "Vehicle"));
		RoadBlock_Code r = block.AddComponent<RoadBlock_Code>();
		r.Code = Unit(block, "RoadBlock", "Stand");
		r.Dmg = 15; r.SpeedDeduction = 2; r.SpeedReduction = 2;
		r.BoomEFF = boom; r.ExplosionEFF = explosion;
		r.Ani = Anim(block, "1", "2", "1S", "2S");
		return block;
	}

	static GameObject Manhole(GameObject boom)
	{
		GameObject cover = Engine.Prefab(Body("ManholeCover", "Vehicle"));
		ManholeCover_Code mc = cover.AddComponent<ManholeCover_Code>();
		mc.Code = Unit(cover, "ManCover", "Stand");
		mc.Smashed_spr = new Sprite("SmashedCover");
		mc.Dmg = 15; mc.SpeedDeduction = 1; mc.SpeedReduction = 1; mc.BoomEFF = boom;
		GameObject hole = Engine.Prefab(Body("Manhole", "Item"));
		hole.AddComponent<Manhole_Code>().CoverEFF = cover;
		return hole;
	}

	static GameObject Police(GameObject boom, GameObject explosion, GameObject roadBlock)
	{
		GameObject police = Engine.Prefab(Body("PoliceCar", "Vehicle"));
		PoliceCar_Code p = police.AddComponent<PoliceCar_Code>();
		p.Code = Unit(police, "PoliceCar", "Drive");
		p.Dmg = 25; p.SpeedDeduction = 2; p.SpeedReduction = 2;
		p.SirenSFX = new AudioClip("Siren");
		// The police light is a child renderer that starts disabled; its blue and red sprites are
		// kept on PoliceCar_Code.
		p.PoliceLight = Art(Obj("PoliceLight", police.transform, 0, 0.5f));
		p.PoliceLight.enabled = false;
		p.PoliceBlue = new Sprite("PoliceBlue"); p.PoliceRed = new Sprite("PoliceRed");
		p.BoomEFF = boom; p.ExplosionEFF = explosion; p.RoadBlockEFF = roadBlock;
		p.Ani = Anim(police, "PoliceCar", "PoliceCarSpin");
		return police;
	}

	static GameObject Junction(Game_Code game, GameObject boom, GameObject explosion)
	{
		GameObject junction = Engine.Prefab(Obj("Junction"));
		junction.tag = "Road";
		Junction_Code j = junction.AddComponent<Junction_Code>();
		j.GreenLight = new Sprite("GreenLight"); j.YellowLight = new Sprite("YellowLight"); j.RedLight = new Sprite("RedLight");
		j.Junction1 = Art(Obj("Junction1", junction.transform, -2, 1), j.GreenLight).gameObject;
		j.Junction2 = Art(Obj("Junction2", junction.transform, 2, 1), j.GreenLight).gameObject;
		j.DirtBlockEFF = game.DirtBlockEFF;
		j.GrassBlockEFF = game.GrassBlockEFF;
		GameObject carJ = Engine.Prefab(Body("CarJ", "Vehicle"));
		CarJ_Code c = carJ.AddComponent<CarJ_Code>();
		// The junction car is the only Unit_Code in this builder flagged JUNCTION, and at speed 6
		// it is the fastest. Its eight states pair 1 or 2 with E or W, each with an S form.
		c.Code = Unit(carJ, "Car", "Drive", 6);
		c.Code.JUNCTION = true;
		c.Dmg = 20; c.SpeedDeduction = 1; c.SpeedReduction = 2;
		c.BoomEFF = boom; c.ExplosionEFF = explosion;
		c.Ani = Anim(carJ, "1E", "1W", "2E", "2W", "1ES", "1WS", "2ES", "2WS");
		j.CarEFF = carJ;
		return junction;
	}
}
