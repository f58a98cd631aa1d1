/*
 * Runs the player character of a lane-based runner: lane changes, boosting and fuel, speed, score,
 * multiplier and coins, five powerups, the death and respawn sequences, and the mission and
 * achievement counters kept in PlayerPrefs. The STATE string chooses the branch of Update that
 * runs each frame: "Starting" drops the character in, "Stand" is normal play, "Dead" plays the
 * death scenes, and "Pause" waits for resume or quit. Other objects report events through CoinGet,
 * Hit, Grazed, Food, Vodka, Vodkad and Suckered, and this class calls back into Code for Showtiem,
 * Unshowtime, SetEnd, Death and SetAAvoid. Time.timeScale is shared state: pausing sets it near
 * zero, Squeaky slow motion lowers it, and most input checks read any value of 0.01 or less as
 * paused. During death, the Pedal and Speed fields are reused as a scene step counter and a scene
 * count.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class Alrilio_Code : MonoBehaviour {
	
public Animator Ani;
public GameObject Barrel;
public float Score;
public float Multiplier;
public int Coins;
public float Distance;
/// <summary>
/// Target speeds for normal running (PedalN) and boosting (PedalB). During play, Pedal holds one of
/// these two values, and Boost tells which mode is active by comparing Pedal against them.
/// </summary>
public float PedalN;
public float PedalB;
public float Fuel;
/// <summary>
/// StartGame copies Fuel into MaxFuel, so the Fuel set in the inspector is both the starting amount
/// and the cap.
/// </summary>
public float MaxFuel;
public float SpeedN; //Speed when not boosting.
public float SpeedD; //Speed reduction when hit.
/// <summary>
/// Speed is recomputed each frame as SpeedN minus SpeedD, with a floor of -1. Death overwrites it
/// with the number of death scenes to play.
/// </summary>
public float Speed;
/// <summary>
/// Pedal is the speed that SpeedN ramps toward. In the "Dead" state it instead counts death scene
/// steps: 0 means the first fly-away, and Speed + 1 means finished.
/// </summary>
public float Pedal;

/// <summary>
/// TargetX is the lane x the character slides toward. Right and Left step it by 1, keeping it
/// within -LaneNum to LaneNum.
/// </summary>
public float TargetX;
public Game_Code Code;
/// <summary>
/// ExpanderCD limits the multiplier pop effect in CoinGet to at most once per second.
/// </summary>
public float ExpanderCD;
public GameObject PunchEFF;

public GameObject ScoreBox;
public GameObject CoinBox;
public GameObject FuelBox;
public GameObject XBox;
public GameObject MulBox;
public GameObject DistBox;
public float GrazeDist;
public GameObject AlrilioEFF;

/// <summary>
/// VodkaCD holds the seconds left of the Vodka state. While it is nonzero, boost toggling and every
/// powerup are blocked. VodkaEFFCD spaces the afterimages 0.1 seconds apart.
/// </summary>
public float VodkaCD;
public float VodkaEFFCD;
/// <summary>
/// InvulCD ramps from 0.5 up to 1 at 1/6 per second, so a grace period lasts 3 seconds. Hit only
/// applies damage when InvulCD is exactly 1, and the value is also written to the sprite alpha.
/// </summary>
public float InvulCD;
public AudioClip BoostSFX;
public AudioClip UnboostSFX;
public AudioClip NoBoostSFX;

public GameObject picEFF;

public int ShockwaveCount;
public GameObject ShockwaveEFF;
/// <summary>
/// Squeaked is the slow-motion factor copied into Time.timeScale, with 1 meaning normal speed.
/// SqueakCD counts the remaining seconds in real time. SQUEAKING is set only when Squeaky is at
/// level 4, and it makes lane movement ignore the slowdown.
/// </summary>
public float Squeaked;
public float SqueakCD;
public bool SQUEAKING;
public SpriteRenderer SqueakyEFF;

public ParticleSystem SuckerEFF;
/// <summary>
/// SuckerCD is the Sucker timer. StackedSucker counts activations that have not yet been used up,
/// and each Suckered call consumes one.
/// </summary>
public float SuckerCD;
public int StackedSucker;

public GameObject CoinEFF;
public GameObject FuelEFF;
public GameObject FoodEFF;

/// <summary>
/// ShowtiemCD holds the remaining Showtiem seconds. Each Color flag records whether that sprite
/// channel is currently rising (true) or falling (false) during the color cycle.
/// </summary>
public float ShowtiemCD;
public bool ColorR;
public bool ColorG;
public bool ColorB;

/// <summary>
/// LaneNum is the largest absolute lane x allowed on the current road section, read from
/// Code.LanesNum.
/// </summary>
public int LaneNum;
/// <summary>
/// ScoreRegen collects score toward the next powerup refill, which ScoreAdd grants for every 10000
/// points.
/// </summary>
public float ScoreRegen;

public GameObject PauseMenu;
public GameObject HeadFuel;

public Sprite HeadOn;
public Sprite HeadOff;
public Sprite PausedIcon;
public Sprite UnpausedIcon;

public string STATE;

public GameObject DieScene;
/// <summary>
/// DieArray holds the death sprite indices still available in this death sequence. Each drawn index
/// is removed, so no scene repeats. APunch lists the names still needed for the punch achievement.
/// </summary>
public Array DieArray;
public Array APunch;

	/// <summary>
	/// Unity calls this with true when the app is paused. The game only pauses if it is running
	/// ("Stand") and not already near-frozen. It uses a tiny non-zero timeScale rather than zero,
	/// which keeps the 1/Time.timeScale factors used elsewhere finite.
	/// </summary>
	public virtual void OnApplicationPause(bool focusStatus) {
		if(focusStatus==true) if(STATE == "Stand") if(Time.timeScale > 0.01){
			STATE = "Pause";
			Time.timeScale = 0.000001f;
			PauseMenu.SetActive(true);
		}
	}
	
	public virtual void StartGame() {
		// The character starts 9.3 units up. The "Starting" branch of Update drops it to y -0.7,
		// which is about 0.5 seconds of real time at 20 units per second.
		transform.position = new Vector3(transform.position.x,9.3f,transform.position.z);
		TargetX = transform.position.x;
		Score = 0;
		ScoreRegen = 0;
		Distance = 0;
		Multiplier = 1;
		Coins = 0;
		MaxFuel = Fuel;
		Pedal = PedalN;
		// The equipped Squeaky button exists as a scene object, so finding it shows the
		// slow-motion overlay. Level 4 also enables SQUEAKING.
		var SqueakyPower = GameObject.Find("SqueakyPower");
		if(SqueakyPower!=null){
			SqueakyEFF.gameObject.SetActive(true);
			if(PlayerPrefs.GetInt("Squeaky") == 4) SQUEAKING = true;
		}
		// AScore, ADist and ABoost count progress within a single run. They reset to zero at each
		// start unless already past their threshold, so a finished achievement stays recorded.
		if(PlayerPrefs.GetInt("AScore") < 1000000) PlayerPrefs.SetInt("AScore",0);
		if(PlayerPrefs.GetFloat("ADist") < 5000)PlayerPrefs.SetFloat("ADist",0);
		if(PlayerPrefs.GetFloat("ABoost") < 1000)PlayerPrefs.SetFloat("ABoost",0);
		// An APunch value of 0 means the punch achievement is not yet earned, so the list of
		// things to punch is rebuilt for this run.
		if(PlayerPrefs.GetInt("APunch") == 0) SetAPunch();
	}
	
	/// <summary>
	/// Awards a pickup. Score gains 20 × Multiplier, or 40 × Multiplier when boosting with Greed.
	/// Coins gain 1, or 2 when boosting with Midas. The method then advances the coin mission and
	/// achievement counters, raises the multiplier, and pulses the UI.
	/// </summary>
	public virtual void CoinGet() {
		// Pickups, hits and Vodka each call Code.SetAAvoid for as long as the stored AAvoid value
		// is still 0.
		if(PlayerPrefs.GetInt("AAvoid")==0) Code.SetAAvoid();
		if(Pedal == PedalB && PlayerPrefs.GetInt("Greed") ==1) ScoreAdd(40*Multiplier);
		else ScoreAdd(20*Multiplier);
		if(Pedal == PedalB && PlayerPrefs.GetInt("Midas") ==1) Coins+=2;
		else Coins++;
		//Missions
		if(PlayerPrefs.HasKey("MAmtCoin")){
		// The mission counts up only while below its target. That makes the reward in MRewardCoin
		// get added to the stored Coin total exactly once, on the pickup that reaches the target.
		if(PlayerPrefs.GetInt("MCurCoin") < PlayerPrefs.GetInt("MAmtCoin")){
		PlayerPrefs.SetInt("MCurCoin",PlayerPrefs.GetInt("MCurCoin")+1);
		if(PlayerPrefs.GetInt("MCurCoin")>=PlayerPrefs.GetInt("MAmtCoin")){
			var Tip = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
			(Tip.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "DAILY MISSION COMPLETE!";
			PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardCoin"));}
			} }
		//Achievements
		if(PlayerPrefs.GetInt("ACoin")<1000000) {
			PlayerPrefs.SetInt("ACoin",PlayerPrefs.GetInt("ACoin")+1);
			if(PlayerPrefs.GetInt("ACoin")>=1000000){
				var GreedSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(GreedSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "GREED IS TOO GOOD";
				(GreedSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[11] as Sprite;	}}
		
		// The multiplier rises 0.1 per coin, capped at 100. Comparing the floor before and after
		// finds the moment the whole number changes. For example, going from 2.9 to about 3.0
		// shows the pop effect and sound, as long as ExpanderCD has run out.
		var OldFloor = Mathf.Floor(Multiplier);
		Multiplier += 0.1f;
		if(Multiplier >100) Multiplier = 100;
		// The coin counter jumps to scale 0.2. Update shrinks it back to 0.1 at 0.2 per second,
		// which takes half a second.
		var CoinScale = CoinBox.transform.localScale;
		CoinScale.x = 0.2f;
		CoinScale.y = 0.2f;
		CoinBox.transform.localScale = CoinScale;
		var NewFloor = Mathf.Floor(Multiplier);
		if(NewFloor > OldFloor){
			if(ExpanderCD <= 0 ){
				var number = Random.Range( 1, 4);
				if(PlayerPrefs.GetInt("Sound") == 1){
					var lines = Resources.LoadAll("SFX/Multi");
				 	AudioSource.PlayClipAtPoint(lines[Random.Range(0, lines.Length)] as AudioClip , transform.position);}
				// The effect spawns two units to the right of the multiplier text. Its script
				// fields are set right after it is created.
				var particle = Instantiate(PunchEFF, new Vector3(MulBox.transform.position.x+2,MulBox.transform.position.y,MulBox.transform.position.z), transform.rotation) as GameObject;
				(particle.GetComponent(typeof(ArtWord_Code)) as ArtWord_Code).Loc = Camera.main.transform.position;
				(particle.GetComponent(typeof(ArtWord_Code)) as ArtWord_Code).EXPAND = true;
				(particle.GetComponent(typeof(ArtWord_Code)) as ArtWord_Code).STATE = 2;
				// Blocks the next multiplier pop for one second. Update counts ExpanderCD down.
				ExpanderCD = 1.0f;
				var MulScale = MulBox.transform.localScale;
				MulScale.x = 0.2f;
				MulScale.y = 0.2f;
				MulBox.transform.localScale = MulScale;
			}
		}
	}
	
	/// <summary>
	/// Lane changes work only during normal, unpaused play, and never past LaneNum. The step
	/// animation is skipped while "Cat" or "Hit" is playing, so those animations are not cut short.
	/// </summary>
	public virtual void Right() {
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(TargetX < LaneNum){TargetX +=1;
			if(!Ani.GetCurrentAnimatorStateInfo(0).IsName("Cat"))
			if(!Ani.GetCurrentAnimatorStateInfo(0).IsName("Hit"))
			Ani.Play("Right");
			}
	}
	
	public virtual void Left() {
		// The mirror of Right, bounded by -LaneNum.
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(TargetX > -LaneNum){TargetX -=1;
			if(!Ani.GetCurrentAnimatorStateInfo(0).IsName("Cat"))
			if(!Ani.GetCurrentAnimatorStateInfo(0).IsName("Hit"))
			Ani.Play("Left");
			}
	}
	
	/// <summary>
	/// Toggles between "Stand" and "Pause", swapping the button's icon and alpha (opaque while
	/// paused, half-transparent while running) and the pause menu. Other states ignore it.
	/// </summary>
	public virtual void Pause(GameObject Btn) {
		if(STATE == "Stand") {
			STATE = "Pause";
			var color = (Btn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			color.a = 1;
			(Btn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = color;
			(Btn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = UnpausedIcon;
			// A tiny non-zero value is used instead of 0, the same as in OnApplicationPause.
			Time.timeScale = 0.000001f;
			PauseMenu.SetActive(true);
		}
		
		else if(STATE == "Pause") {
			STATE = "Stand";
			var color = (Btn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			color.a = 0.5f;
			(Btn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = color;
			(Btn.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = PausedIcon;
			Time.timeScale = Squeaked;	//Slow-mo carries on after the pause.
			PauseMenu.SetActive(false);
		}
	}
	
	/// <summary>
	/// Runs as a coroutine, and only from the pause menu. SetScores saves the run first. The
	/// loading screen is attached in front of the camera, and the coroutine waits one frame before
	/// loading the menu scene, giving that screen a frame to appear.
	/// </summary>
	public virtual IEnumerator Quit() {
		if(STATE == "Pause") {
			SetScores();
			var loading = Instantiate(Resources.Load("System/LoadingScreen", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
			loading.transform.parent = Camera.main.transform;
			loading.transform.localPosition = new Vector3(0, 0, 1);
			loading.transform.localRotation = Quaternion.identity;
			yield return null;
			Application.LoadLevel("MenuScene");
		}
	}
	
	/// <summary>
	/// Toggles boosting, unless the game is paused, Vodka is active, or (for turning on) Fuel is
	/// empty. While boosting, the animation plays at twice the speed, scaled by Squeaked unless
	/// Squeaky is at level 4. With Jugger, SpeedN jumps straight to the boost speed instead of
	/// ramping.
	/// </summary>
	public virtual void Boost() {
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(VodkaCD == 0)
			if(Pedal == PedalN) {
			if(Fuel > 0){
				if(PlayerPrefs.GetInt("Squeaky") == 4) Ani.speed = 2;
				else Ani.speed = 2 * Squeaked;
				(HeadFuel.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = HeadOn;
				Pedal = PedalB;
				if(PlayerPrefs.GetInt("Sound") == 1){
					audio.Stop();
					audio.clip = BoostSFX;
					audio.Play();}
				// Jugger skips the gradual SpeedN ramp in Update by setting SpeedN to the new
				// Pedal right away.
				if(PlayerPrefs.GetInt("Jugger") == 1) SpeedN = Pedal;}
			}
			else {
				if(PlayerPrefs.GetInt("Squeaky") == 4) Ani.speed = 1;
				else Ani.speed = 1 * Squeaked;
				(HeadFuel.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = HeadOff;
				Pedal = PedalN;
				if(PlayerPrefs.GetInt("Sound") == 1) {
					audio.Stop();
					audio.clip = UnboostSFX;
					audio.Play();}
				//Missions
				if(PlayerPrefs.HasKey("MAmtBoost")) if(PlayerPrefs.GetFloat("MCurBoost")<PlayerPrefs.GetFloat("MAmtBoost")) PlayerPrefs.SetFloat("MCurBoost",0);
				if(PlayerPrefs.GetFloat("ABoost") < 1000)PlayerPrefs.SetFloat("ABoost",0);	}
	}
	
	/// <summary>
	/// Runs the state machine once per frame. Movement in "Starting" and "Dead" multiplies by
	/// 1/Time.timeScale, so it advances in real time even while the world is almost frozen.
	/// </summary>
	public virtual void Update() {
		if(STATE == "Starting") {
			if(transform.position.y > -0.7) {
				var DropPos = transform.position;
				// deltaTime × (1/timeScale) converts scaled frame time back to real seconds, so
				// the drop takes the same time whatever the current slow-motion factor.
				DropPos.y-=20*(Time.deltaTime*(1/Time.timeScale));
				transform.position = DropPos;
				if(transform.position.y < -0.7) {
					var LandPos = transform.position;
					LandPos.y=-0.7f;
					transform.position = LandPos;
					Ani.Play("Run");
					Barrel.SetActive(false);
					// Landing hands control to the player. It clears Code.DEAD and restores normal
					// animation and time speed before switching to "Stand".
					Code.DEAD = false;
					Ani.speed = 1;
					Time.timeScale = 1;
					STATE = "Stand";
				}
			}
		}
	
	else if(STATE == "Stand") {
		// GetBtn gets the stored LeftArm or RightArm name followed by "Power". An arm with no
		// stored name gives just "Power", which the check below ignores.
		var GetBtn = "";
		
		//Controls
		if(Input.GetKeyDown(KeyCode.C)) Pause(GameObject.Find("PauseBtn"));
		else if(Time.timeScale > 0.01 && VodkaCD == 0 && Input.GetKeyDown(KeyCode.Space)) Boost();
		else if(Input.GetKeyDown(KeyCode.LeftArrow)) Left();
		else if(Time.timeScale > 0.01 && Input.GetKeyDown(KeyCode.RightArrow)) Right();
		
		//Btn Controls
		if(Time.timeScale > 0.01 && VodkaCD == 0){
		if(Input.GetKeyDown(KeyCode.Z)) GetBtn = PlayerPrefs.GetString("LeftArm") + "Power";
		else if(Input.GetKeyDown(KeyCode.X)) GetBtn = PlayerPrefs.GetString("RightArm") + "Power";
		
		if(GetBtn != "" && GetBtn != "Power"){
			// The powerup to run is found by looking up the button object by name and dispatching
			// on that name. The button's PowerupBtn_Code holds its charge count.
			var BtnObject = GameObject.Find(GetBtn);
			if(BtnObject.name == "ShockwavePower") Shockwave(BtnObject);
			else if(BtnObject.name == "SqueakyPower")Squeaky(BtnObject);
			else if(BtnObject.name == "SuckerPower")Sucker(BtnObject);
			else if(BtnObject.name == "StreetPower")Street(BtnObject);
			else if(BtnObject.name == "ShowtiemPower")Showtiem(BtnObject);
		}
		} //end of If Power Not On Cooldown.
		
		if(Time.timeScale > 0.01) { //Keeps slow-mo from starting while paused.
		//SpeedN calculation
		if(SpeedN < Pedal){
		SpeedN+=(PedalN/2)*Time.deltaTime;
		if(SpeedN>Pedal) SpeedN=Pedal ;}
		else if(SpeedN > Pedal){
		SpeedN-=(PedalN/2)*Time.deltaTime;
		if(SpeedN<Pedal) SpeedN=Pedal ;}
		
		//Adjustment when hit
		if(SpeedD > 0){
			// The hit penalty SpeedD recovers at PedalN/10 per second. With PedalN 10, a penalty
			// of 5 wears off in 5 seconds.
			SpeedD-=(PedalN/10)*Time.deltaTime;
			if(SpeedD<0) SpeedD=0 ;}
		
		//Final Speed calculation
		Speed = SpeedN - SpeedD;
		// The floor of -1 means a heavy hit can push the character slightly backward, but no
		// further.
		if(Speed < -1) Speed = -1;
		
//LaneStuff
	if(Code.LanesPos.length > 0){
		for(var i = 0;i < Code.LanesPos.length;i++){
		var posz = System.Convert.ToSingle(Code.LanesPos[i]);
		if(transform.position.z > posz){
			LaneNum = System.Convert.ToInt32(Code.LanesNum[i+1]);
			if(transform.position.x > LaneNum || transform.position.x < -LaneNum){
				StartCoroutine(Death());
			}
			break;
		}
		}
	}
		
		//Fuel Allocation.	Makes Fuel Boost.
		if(Fuel > MaxFuel) Fuel = MaxFuel;
		else if(Fuel < 0) { Fuel = 0;
			Ani.speed = 1;
			(HeadFuel.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = HeadOff;
			Pedal = PedalN;
			if(PlayerPrefs.GetInt("Sound") == 1) {
				audio.Stop();
				audio.clip = NoBoostSFX;
				audio.Play();}
			//Missions
			if(PlayerPrefs.HasKey("MAmtBoost")) if(PlayerPrefs.GetFloat("MCurBoost")<PlayerPrefs.GetFloat("MAmtBoost")) PlayerPrefs.SetFloat("MCurBoost",0);
			if(PlayerPrefs.GetFloat("ABoost") < 1000)PlayerPrefs.SetFloat("ABoost",0);	}
		else if(Fuel > 0) if(VodkaCD == 0) if(Speed > 0){
			var Act = 0;
			float Tot;
			float Off;
			if(ShowtiemCD > 0){ Act = PlayerPrefs.GetInt("Showtiem") / 4;
				Tot = 0;
				Off = Speed / (PedalN/2) * Act;}
			else {
				Tot = Speed / (PedalN/2);
				Off = 0; }
			float TotalUsed;
			if(Pedal == PedalB && PlayerPrefs.GetInt("Haste") ==1) TotalUsed = 0.5f; else TotalUsed = 1;
			
			Fuel -= (Tot-Off)*TotalUsed*Time.deltaTime;
			//Missions
			if(PlayerPrefs.HasKey("MAmtBoost")) if(PlayerPrefs.GetFloat("MCurBoost")<PlayerPrefs.GetFloat("MAmtBoost")) {
				// Boost mission and ABoost progress add the distance covered this frame, Speed ×
				// deltaTime.
				PlayerPrefs.SetFloat("MCurBoost",PlayerPrefs.GetFloat("MCurBoost")+(Speed*Time.deltaTime));
				if(PlayerPrefs.GetFloat("MCurBoost")>=PlayerPrefs.GetFloat("MAmtBoost")){
					var Tip = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(Tip.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "DAILY MISSION COMPLETE!";
					PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardBoost"));}
					}
			//Achievements
			if(PlayerPrefs.GetFloat("ABoost")<1000) {
				PlayerPrefs.SetFloat("ABoost",PlayerPrefs.GetFloat("ABoost")+(Speed*Time.deltaTime));
				if(PlayerPrefs.GetFloat("ABoost")>=1000){
					var BallSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(BallSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "NEED FOR SPEED";
					(BallSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[8] as Sprite;	}
					}}
		//Multiplier calc
		if(Multiplier > 1) {
			Multiplier-=0.1f*Time.deltaTime;
			if(Multiplier < 1) Multiplier = 1;}
			
		//Squeaky abilities
		if(SqueakCD > 0) {
			// SqueakCD counts down in real time. Activation sets it to 3, which gives two seconds
			// of full slowdown followed by one second of easing.
			SqueakCD -= Time.deltaTime*(1/Time.timeScale);
			if(SqueakCD < 1){
			var PencilColor = SqueakyEFF.color;
			// In the last second, the overlay alpha fades from 0.2 to 0.
			PencilColor.a = SqueakCD*0.2f;
			SqueakyEFF.color = PencilColor;
			Squeaked += (1-Squeaked) * (Time.deltaTime*(1/Time.timeScale));	//It needs time to transform between the speeds. Time.timeScale is there for slow-mo affect.
			Time.timeScale = Squeaked;}
		}
		else if(SqueakCD < 0) { SqueakCD = 0;
			Squeaked = 1;
			if(Pedal == PedalN) Ani.speed = 1;
			else Ani.speed = 2;
			var PencilColor = SqueakyEFF.color;
			PencilColor.a = 0;
			SqueakyEFF.color = PencilColor;
			Time.timeScale = Squeaked;
			}
			
		//VodkaAbilities and VodkaEfects
		if(VodkaCD > 0){
			// VodkaCD counts scaled time. Every 0.1 seconds, while running faster than PedalN, an
			// afterimage copy is spawned with its animator frozen on the current state and frame.
			VodkaCD-=Time.deltaTime;
			if(VodkaEFFCD > 0) VodkaEFFCD-=Time.deltaTime;
			if(VodkaEFFCD <= 0) if(Speed > PedalN){
				GameObject Clone;
				var State = Ani.GetCurrentAnimatorStateInfo(0);
				Clone = Instantiate(AlrilioEFF, transform.position, transform.rotation) as GameObject;
				
				(Clone.GetComponent(typeof(Animator)) as Animator).speed = 0;
				(Clone.GetComponent(typeof(Animator)) as Animator).Play(State.nameHash, 0, State.normalizedTime);
				
				VodkaEFFCD = 0.1f;
			}
		}
		else if(VodkaCD < 0) { 
			// When Vodka ends, the color and boost are reset, and InvulCD restarts at 0.5, which
			// gives 3 seconds without damage.
			VodkaCD = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
			InvulCD = 0.5f;
			(HeadFuel.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = HeadOff;
			Ani.speed = 1;
			Pedal = PedalN;
			Code.Unshowtime();
			}
		
		//Showtime Color Effect and Invurnableness
		else if(ShowtiemCD > 0){
			ShowtiemCD-=Time.deltaTime;
			// Each color channel moves 1 unit per second between 0 and 1. Its Color flag flips at
			// each bound, so the sprite cycles through random hues for as long as Showtiem lasts.
			if(ColorR ==  true){
			var ExPencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.r+Time.deltaTime;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.r = ExPencil;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;
			if((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.r > 1){
			var Pencil1 = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil1.r = 1;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil1;
			ColorR = false;}
			}
			else {
			var ExPencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.r-Time.deltaTime;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.r = ExPencil;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;
			if((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.r < 0){
			var Pencil1 = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil1.r = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil1;
			ColorR = true;}
			}
			
			if(ColorG ==  true){
			var ExPencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.g+Time.deltaTime;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.g = ExPencil;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;
			if((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.g > 1){
			var Pencil1 = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil1.g = 1;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil1;
			ColorG = false;
			}}
			else {
			var ExPencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.g-Time.deltaTime;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.g = ExPencil;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;
			if((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.g < 0){
			var Pencil1 = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil1.g = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil1;
			ColorG = true;}
			}
			if(ColorB ==  true){
			var ExPencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.b+Time.deltaTime;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.b = ExPencil;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;
			if((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.b > 1){
			var Pencil1 = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil1.b = 1;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil1;
			ColorB = false;
			}}
			else {
			var ExPencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.b-Time.deltaTime;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.b = ExPencil;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;
			if((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.b < 0){
			var Pencil1 = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil1.b = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil1;
			ColorB = true;}
			}
			}
		else if(ShowtiemCD < 0) { 
			// Showtiem ending mirrors Vodka ending: white sprite, a 3-second grace period, and
			// Code.Unshowtime.
			ShowtiemCD = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
			InvulCD = 0.5f;
			Code.Unshowtime();}
			
		//Sucker Abilities	
		else if(SuckerCD > 0) SuckerCD -= Time.deltaTime;
		else if(SuckerCD == 0 && (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color != Color.white){
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
			SuckerEFF.Stop();}
		else if(SuckerCD < 0) { 
			SuckerCD = 0;
			SuckerEFF.Stop();
			StackedSucker = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;}
			
		//InvulCD Effect
		if(InvulCD < 1){
			// The grace period ends when InvulCD reaches 1, and the value is also used as the
			// sprite alpha. Starting from 0.5, the character fades in over 3 seconds.
			InvulCD+=(1.0f/6.0f)*Time.deltaTime;
			if(InvulCD > 1) InvulCD = 1;
			var InvulColor = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			InvulColor.a = InvulCD;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = InvulColor;
		}
		
		//Score/Distance and distance goal
		if(Speed > 0) ScoreAdd((Speed/(PedalN/2))*Time.deltaTime);
		Distance+= Speed*Time.deltaTime;
		// The distance mission pays out once, in the same way as the coin mission.
		if(PlayerPrefs.HasKey("MAmtDist")) if(PlayerPrefs.GetFloat("MCurDist")<PlayerPrefs.GetFloat("MAmtDist")) {
			PlayerPrefs.SetFloat("MCurDist",PlayerPrefs.GetFloat("MCurDist")+(Speed*Time.deltaTime));
			if(PlayerPrefs.GetFloat("MCurDist")>=PlayerPrefs.GetFloat("MAmtDist")){
					var Tip = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(Tip.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "DAILY MISSION COMPLETE!";
					PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardDist"));}
			}
			//Achievements
			if(PlayerPrefs.GetFloat("ADist")<5000) {
				PlayerPrefs.SetFloat("ADist",PlayerPrefs.GetFloat("ADist")+(Speed*Time.deltaTime));
				if(PlayerPrefs.GetFloat("ADist")>=5000){
					var MaraSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(MaraSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "MARATHON RUNNER";
					(MaraSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[19] as Sprite;	}}
			//Achievements
			if(PlayerPrefs.GetFloat("ADistT")<40075000) {	//Circumference of earth. in meter.
				PlayerPrefs.SetFloat("ADistT",PlayerPrefs.GetFloat("ADistT")+(Speed*Time.deltaTime));
				if(PlayerPrefs.GetFloat("ADistT")>=40075000){
					var EarthSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(EarthSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "WALKING THE EARTH";
					(EarthSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[17] as Sprite;	}}
			
		//UI and Other Stuff
		if(Coins>9999999) (CoinBox.GetComponent(typeof(TextMesh)) as TextMesh).text = "9999999";
		else (CoinBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Coins.ToString();
		(MulBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Floor(Multiplier).ToString();
		(DistBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Round(Distance).ToString()+"m";
		(ScoreBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Round(Score).ToString()+"pts";
		if(CoinBox.transform.localScale.x > 0.1){
			var CoinScale = CoinBox.transform.localScale;
			CoinScale.x = CoinScale.x-0.2f*Time.deltaTime;
			CoinScale.y = CoinScale.y-0.2f*Time.deltaTime;
			CoinBox.transform.localScale = CoinScale;
			if(CoinBox.transform.localScale.x < 0.1){
			var CoinMin = CoinBox.transform.localScale;
			CoinMin.x =0.1f;
			CoinMin.y =0.1f;
			CoinBox.transform.localScale = CoinMin;}
			}
		if(MulBox.transform.localScale.x > 0.1){
			var MulScale = MulBox.transform.localScale;
			MulScale.x = MulScale.x-0.2f*Time.deltaTime;
			MulScale.y = MulScale.y-0.2f*Time.deltaTime;
			MulBox.transform.localScale = MulScale;
			if(MulBox.transform.localScale.x < 0.1){
			var MulMin = MulBox.transform.localScale;
			MulMin.x =0.1f;
			MulMin.y =0.1f;
			MulBox.transform.localScale = MulMin;}
			}
		// XBox width shows progress to the next whole multiplier. For example, a multiplier of 3.4
		// gives 0.4 × 0.5 = 0.2.
		var XAmount = Multiplier - Mathf.Floor(Multiplier);
		var XScale = XBox.transform.localScale;
		XScale.x = XAmount*0.5f;
		XBox.transform.localScale = XScale;
		// FuelBox width is the fuel fraction, so 0.5 means half full.
		var FuelAmount = Fuel/MaxFuel;
		var FuelScale = FuelBox.transform.localScale;
		FuelScale.x = FuelAmount;
		FuelBox.transform.localScale = FuelScale;
		
		//Moving to target position.
		if(transform.position.x != TargetX){
			// The character slides toward TargetX at 5 units per second. With SQUEAKING, the speed
			// is divided by timeScale so lane changes keep real-time speed during slow motion.
			if(SQUEAKING == true && Time.timeScale > 0.01) transform.position = Vector3.MoveTowards(transform.position, new Vector3(TargetX, transform.position.y,transform.position.z),5.0f*(Time.deltaTime*(1/Time.timeScale)));
			else transform.position = Vector3.MoveTowards(transform.position, new Vector3(TargetX, transform.position.y,transform.position.z),5.0f*Time.deltaTime);}
		// Clamping keeps the character inside the current lane limit even after LaneNum shrinks.
		if(transform.position.x < -LaneNum) {
			var ClampPos = transform.position;
			ClampPos.x = -LaneNum;
			transform.position = ClampPos;}
		else if(transform.position.x > LaneNum) {
			var ClampPos = transform.position;
			ClampPos.x = LaneNum;
			transform.position = ClampPos;}
		if(ExpanderCD > 0) ExpanderCD -= Time.deltaTime;
		}
	}
	
	else if(STATE == "Dead"){
		//Fall Forward
		if(Pedal == 0) {
			// Phase 0: the character flies forward to z 20 while spinning 720 degrees per real
			// second. It then appears in front at z -6 with the first randomly drawn death sprite,
			// and Pedal becomes 1.
			if(transform.position.z < 20){
				var FlyPos = transform.position;
				FlyPos.z+=30*(Time.deltaTime*(1/Time.timeScale));
				transform.position = FlyPos;
				var FlyRot = transform.rotation.eulerAngles;
				FlyRot.z += 720*(Time.deltaTime*(1/Time.timeScale));
				transform.rotation = Quaternion.Euler(FlyRot);	}
				else {
					gameObject.renderer.sortingOrder = 1;
					Pedal = 1;
					var ScenePos = transform.position;
					ScenePos.x=0;
					ScenePos.z=-6;
					transform.position = ScenePos;
					var die = Random.Range(0,DieArray.length);
					(DieScene.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = Resources.Load("Death/"+DieArray[die], typeof(Sprite)) as Sprite;
					DieArray.RemoveAt(die);
					if(PlayerPrefs.GetInt("Sound") == 1){
						var lines = Resources.LoadAll("SFX/Death/Flying");
				 		AudioSource.PlayClipAtPoint(lines[Random.Range(0, lines.Length)] as AudioClip , transform.position);}
					}}
		//Drag
		else if(Pedal == Speed){
			if(transform.position.y > -0.7f){
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(0,-0.7f,0),10.0f*(Time.deltaTime*(1/Time.timeScale)));
				var DragRot = transform.rotation.eulerAngles;
				DragRot.z += 720*(Time.deltaTime*(1/Time.timeScale));
				transform.rotation = Quaternion.Euler(DragRot);	}
				else {
					var DragPos = transform.position;
					DragPos.x=0;
					DragPos.y=-0.7f;
					DragPos.z=0;
					transform.position = DragPos;
					Pedal+=1;
					Code.SetEnd();}	}
		//Fall to center
		else if(Pedal < Speed){
			Vector3 targ;
			if(Pedal%2 == 0) targ = new Vector3(-12,0,0);
			else targ = new Vector3(0,0,20);
			if(transform.position != targ){
				transform.position = Vector3.MoveTowards(transform.position, targ,(30.0f)*(Time.deltaTime*(1/Time.timeScale)));
				var FallRot = transform.rotation.eulerAngles;
				FallRot.z += 720*(Time.deltaTime*(1/Time.timeScale));
				transform.rotation = Quaternion.Euler(FallRot);	}
				else {
					Pedal+=1;
					if(Pedal == Speed){
						(DieScene.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = null;
						gameObject.renderer.sortingOrder = -1;
						transform.position = new Vector3(0,11,0);
						if(PlayerPrefs.GetInt("Sound") == 1){
						var lines = Resources.LoadAll("SFX/Death/Falling");
				 		AudioSource.PlayClipAtPoint(lines[Random.Range(0, lines.Length)] as AudioClip , transform.position);}
						       }
					else {
						if(Pedal%2 == 0) {
							var SidePos = transform.position;
							SidePos.x=20;
							SidePos.z=5;
							transform.position = SidePos;}
						else {
							var FrontPos = transform.position;
							FrontPos.x=0;
							FrontPos.z=-6;
							transform.position = FrontPos;}
						var die = Random.Range(0,DieArray.length);
						(DieScene.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = Resources.Load("Death/"+DieArray[die], typeof(Sprite)) as Sprite;
						DieArray.RemoveAt(die);
						}
					}
				}
			
	// Any key skips the remaining scenes once the first fly-away (Pedal 0) is over. It jumps
	// straight to the end position and the Code.SetEnd call, and Pedal = Speed + 1 stops the
	// sequence.
	if(Pedal != 0) if(Pedal <= Speed) 
		if(Input.anyKeyDown){(DieScene.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = null;
		transform.position = new Vector3(0,-0.7f,0);
		gameObject.renderer.sortingOrder = -1;
		Pedal = Speed+1;
		Code.SetEnd();}
	}
	
	else if(STATE == "Pause"){
		// While paused, C resumes and V quits to the menu.
		if(Input.GetKeyDown("c")) Pause(GameObject.Find("PauseBtn"));
		else if(Input.GetKeyDown(KeyCode.V)) StartCoroutine(Quit());
	}
	}
	
//Powerups
	public virtual void Shockwave(GameObject Btn) {
		// Shockwave needs the button to have a charge and no Vodka or Showtiem running. Each
		// effect spawns just below and ahead of the character and is destroyed after one second.
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(VodkaCD == 0 && ShowtiemCD == 0){
		if((Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Count >= 1){
		var level = PlayerPrefs.GetInt("Shockwave");
		var clone = Instantiate(ShockwaveEFF, new Vector3(transform.position.x,-1,transform.position.z+1), transform.rotation) as GameObject;
		(clone.GetComponent(typeof(Shockwave_Code)) as Shockwave_Code).Level = level;
		Destroy(clone,1.0f);
		if(PlayerPrefs.GetInt("Sound") == 1){
			var lines = Resources.Load("SFX/Shockwave/1", typeof(AudioClip)) as AudioClip;
			audio.Stop();
			audio.clip = lines;
			audio.Play();
			AudioSource.PlayClipAtPoint(Resources.Load("SFX/Shockwave", typeof(AudioClip)) as AudioClip , transform.position);}
		// At level 4, the first effect is moved one lane inward when it sits on an edge lane.
		// Three more are then spawned at its x - 1, x and x + 1, so all of them stay within
		// ±LaneNum.
		if(level == 4){
		if(clone.transform.position.x == LaneNum){
			var ClonePos = clone.transform.position;
			ClonePos.x = ClonePos.x-1;
			clone.transform.position = ClonePos;
		}
		else if(clone.transform.position.x == -LaneNum){
			var ClonePos = clone.transform.position;
			ClonePos.x = ClonePos.x+1;
			clone.transform.position = ClonePos;
		}
		for(var i = -1;i < 2;i++){
			var side = Instantiate(ShockwaveEFF, new Vector3(clone.transform.position.x+i,-1,transform.position.z+1), transform.rotation) as GameObject;
			(side.GetComponent(typeof(Shockwave_Code)) as Shockwave_Code).Level = level;
			Destroy(side, 1.0f);
		}
		}
		// Powerups, hits and punches call CallPolice to enrage nearby police cars, and the charge
		// is used after that.
		CallPolice();
		(Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Use();
		}
		}
	}
	
	public virtual void Squeaky(GameObject Btn) {
		// Squeaky only starts when no slowdown is active (Squeaked 1 and SqueakCD 0). Levels 1–4
		// set the time factor to 0.8, 0.6, 0.4 or 0.2.
		if(STATE == "Stand") if(Time.timeScale > 0.01 && VodkaCD == 0 && Squeaked == 1 && SqueakCD == 0)	{
		if(ShowtiemCD == 0){
		if((Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Count >= 1){
		var level = PlayerPrefs.GetInt("Squeaky");
		if(PlayerPrefs.GetInt("Sound") == 1){
			var ran = Random.Range(1,3);
			var lines = Resources.Load("SFX/Squeaky/"+ran, typeof(AudioClip)) as AudioClip;
			audio.Stop();
			audio.clip = lines;
			audio.Play();
			AudioSource.PlayClipAtPoint(Resources.Load("SFX/Squeaky", typeof(AudioClip)) as AudioClip , transform.position);}
		if(level == 1) Squeaked = 0.8f;
		else if(level == 2) Squeaked = 0.6f;
		else if(level == 3) Squeaked = 0.4f;
		else if(level == 4) {Squeaked = 0.2f;
		// At level 4, the animation speed becomes 1 / 0.2 = 5, which offsets the slowed timeScale
		// so the character animates at normal speed.
		Ani.speed = 1/Squeaked;}
		// Three seconds of real time. Update eases back to normal during the last second.
		SqueakCD = 3;
		var PencilColor = SqueakyEFF.color;
		PencilColor.a = 0.2f;
		SqueakyEFF.color = PencilColor;
		Time.timeScale = Squeaked;
		(Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Use();
		} }} else { if(SqueakCD > 1)SqueakCD = 1;}
	}
	
	public virtual void Sucker(GameObject Btn) {
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(VodkaCD == 0 && ShowtiemCD == 0){
		if((Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Count >= 1){
		// Activating Sucker ends any remaining grace period straight away.
		if(InvulCD < 1){
			InvulCD = 1;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.a = InvulCD;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;}
		// Only the first activation starts the timer: level × 5 seconds, so 15 seconds at level 3.
		// Later presses only add a stack, and Suckered consumes one stack per punch, restarting
		// the timer while stacks remain.
		if(StackedSucker == 0){
			if(PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/Sucker/SuckerPrep/1", typeof(AudioClip)) as AudioClip , transform.position);
			var level = PlayerPrefs.GetInt("Sucker");
			SuckerCD = level*5;
			SuckerEFF.Play();
		}
		StackedSucker+=1;
		(Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Use();
		}}
	}
	
	/// <summary>
	/// Street clears out vehicles. It opens the manholes under every ManCover unit, then affects
	/// the nearest `level` vehicles (or all of them, if there are fewer).
	/// </summary>
	public virtual void Street(GameObject Btn) {
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(VodkaCD == 0 && ShowtiemCD == 0){
		if((Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Count >= 1){
		var level = PlayerPrefs.GetInt("Street");
		var Vehicles = new Array();
		var Vehicle = GameObject.FindGameObjectsWithTag("Vehicle");
		foreach(GameObject VehicleObj in Vehicle ){
			if((VehicleObj.GetComponent(typeof(Unit_Code)) as Unit_Code).Type == "ManCover"){
				var Hole = (VehicleObj.GetComponent(typeof(ManholeCover_Code)) as ManholeCover_Code).Hole;
				(Hole.GetComponent(typeof(Manhole_Code)) as Manhole_Code).OpenCD = 0;
			}
			Vehicles.push(VehicleObj);}
		// When there are more vehicles than the level, they are sorted nearest-first so the
		// closest ones are chosen. For example, level 2 with 5 vehicles affects the 2 nearest.
		if(level < Vehicles.length)	StreetArray(Vehicles);
		else level = Vehicles.length;
		for(var i = 0;i < level;i++){
			var VehicleObj = Vehicles[i] as GameObject;
			// Each affected vehicle scatters three pickups within one unit of it. When fuel is
			// below half, there is a 50% chance they are food instead of coins. At level 4, the
			// pickups get the STREET flag or "Street" state.
			if(Fuel/MaxFuel < 0.5 && Random.Range(0,2) == 1){
				for(var a = 0;a < 3;a++){
					var offset = Random.insideUnitCircle;
					var clone = Instantiate(FoodEFF, new Vector3(VehicleObj.transform.position.x+offset.x,-1,VehicleObj.transform.position.z+offset.y), CoinEFF.transform.rotation) as GameObject;
					if(Random.Range(0,2) == 0) (clone.GetComponent(typeof(Food_Code)) as Food_Code).SpritePath = "HotDog";
					else (clone.GetComponent(typeof(Food_Code)) as Food_Code).SpritePath = "IceCream";
					if(PlayerPrefs.GetInt("Street") == 4) (clone.GetComponent(typeof(Food_Code)) as Food_Code).STREET = true;
				}
			} else {
			for(var a = 0;a < 3;a++){
				var offset = Random.insideUnitCircle;
				var clone = Instantiate(CoinEFF, new Vector3(VehicleObj.transform.position.x+offset.x,-1,VehicleObj.transform.position.z+offset.y), CoinEFF.transform.rotation) as GameObject;
				if((clone.GetComponent(typeof(Coin_Code)) as Coin_Code).STATE == "Stand" && PlayerPrefs.GetInt("Street") == 4) (clone.GetComponent(typeof(Coin_Code)) as Coin_Code).STATE = "Street";
			}
			}
		// Oil tankers are set off through Exploder, and every other vehicle is marked DEAD.
		if(VehicleObj.name == "OilTanker") (VehicleObj.GetComponent(typeof(OilTank_Code)) as OilTank_Code).Exploder();
		else (VehicleObj.GetComponent(typeof(Unit_Code)) as Unit_Code).DEAD = true;}
		if(PlayerPrefs.GetInt("Sound") == 1){
			var lines = Resources.LoadAll("SFX/Street");
		 	var line = lines[Random.Range(0, lines.Length)] as AudioClip;
		 	audio.Stop();
			audio.clip = line;
			audio.Play();
		 	AudioSource.PlayClipAtPoint(Resources.Load("SFX/Street", typeof(AudioClip)) as AudioClip , transform.position);}
		CallPolice();
		(Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Use();
		}}
	}
	
	/// <summary>
	/// Showtiem stacks: each use adds 5 seconds without requiring the timer to be empty. Each use
	/// also cancels Squeaky slow motion and any Sucker stacks. Only the first activation picks a
	/// random color and random channel directions.
	/// </summary>
	public virtual void Showtiem(GameObject Btn) {
		if(STATE == "Stand") if(Time.timeScale > 0.01) if(VodkaCD == 0){
		if((Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Count >= 1){
		if(InvulCD < 1){
			InvulCD = 1;
			var Pencil = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			Pencil.a = InvulCD;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Pencil;}
		if(SqueakCD > 0) {
			SqueakCD = 0;
			Squeaked = 1;
			var PencilColor = SqueakyEFF.color;
			PencilColor.a = 0;
			SqueakyEFF.color = PencilColor;
			Ani.speed = 1/Squeaked;
			Time.timeScale = Squeaked;
			}
		SuckerCD = 0;
		SuckerEFF.Stop();
		StackedSucker = 0;
		if(ShowtiemCD == 0) { Code.Showtiem();
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = new Color(Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f));
			if(Random.Range(0,2) == 0) ColorR = true;
			else ColorR = false;
			if(Random.Range(0,2) == 0) ColorG = true;
			else ColorG = false;
			if(Random.Range(0,2) == 0) ColorB = true;
			else ColorB = false;}
		Code.Showtiem();
		ShowtiemCD += 5;
		if(PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/ShowtiemEFF", typeof(AudioClip)) as AudioClip , transform.position);
		(Btn.GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code).Use();
		}
		}
	}
//Machanical Calles
	public virtual void ScoreAdd(float amt) {
		// Whole is the number of integer points crossed by this addition. For example, going from
		// 99.7 to 100.2 gives 100 - 99 = 1. The integer achievement and mission counters use it so
		// that fractional per-frame score still adds up.
		var Whole = (int)(Score+amt) - (int)Score;
		Score+=amt;
		//Achievements
		if(PlayerPrefs.GetInt("AScore")<1000000) {
			PlayerPrefs.SetInt("AScore",PlayerPrefs.GetInt("AScore")+Whole);
			if(PlayerPrefs.GetInt("AScore")>=1000000){
				var BallSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(BallSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "BALLING OUT OF CONTROL";
				(BallSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[10] as Sprite;	}}
		//powerup points
		ScoreRegen += amt;
		// The score mission pays out once, in the same way as the other missions.
		if(PlayerPrefs.HasKey("MAmtScore")) if(PlayerPrefs.GetInt("MCurScore")<PlayerPrefs.GetInt("MAmtScore")) {
			PlayerPrefs.SetInt("MCurScore",PlayerPrefs.GetInt("MCurScore")+Whole);
			if(PlayerPrefs.GetInt("MCurScore")>=PlayerPrefs.GetInt("MAmtScore")){
					var Tip = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(Tip.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "DAILY MISSION COMPLETE!";
					PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardScore"));}
			}
		// Every 10000 points, one charge is added to each Btn-tagged object that has a
		// PowerupBtn_Code. A copy of the button's sprite and a red text showing its new count
		// appear at the button's position, slightly in front. Only 10000 is subtracted per call,
		// so one call grants at most one refill.
		if(ScoreRegen>10000){
			ScoreRegen-=10000;
			var Btns = GameObject.FindGameObjectsWithTag("Btn");
			for(var a=0;a<Btns.Length;a++){
				var Power = Btns[a].GetComponent(typeof(PowerupBtn_Code)) as PowerupBtn_Code;
				if(Power != null ){
					Power.Add();
					var BtnSprite = (Btns[a].GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;
					var Clone = Instantiate(picEFF, Vector3.zero, picEFF.transform.rotation) as GameObject;
					Clone.transform.parent = Camera.main.transform;
					Clone.transform.localPosition = Btns[a].transform.localPosition;
					var ClonePos = Clone.transform.localPosition;
					ClonePos.z -= 0.5f;
					Clone.transform.localPosition = ClonePos;
					(Clone.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = BtnSprite;
					//Instantiate text
					var Text = Instantiate(Resources.Load("System/ExpanderText", typeof(GameObject)), Vector3.zero, transform.rotation) as GameObject;
					(Text.GetComponent(typeof(ExpanderText_Code)) as ExpanderText_Code).Loc = Text.transform.localPosition;
					(Text.GetComponent(typeof(ExpanderText_Code)) as ExpanderText_Code).EXPAND = true;
					Text.transform.parent = Camera.main.transform;
					Text.transform.localPosition = Btns[a].transform.localPosition;
					var TextPos = Text.transform.localPosition;
					TextPos.z -= 1;
					Text.transform.localPosition = TextPos;
					(Text.GetComponent(typeof(TextMesh)) as TextMesh).color = Color.red;
					(Text.GetComponent(typeof(TextMesh)) as TextMesh).text = Power.Count.ToString();
				}
			}
			if(PlayerPrefs.GetInt("Sound") == 1 && Btns.Length > 0)	AudioSource.PlayClipAtPoint(Resources.Load("SFX/PowerupScore", typeof(AudioClip)) as AudioClip , transform.position);}
	} //END Function ScoreAdd
	
	/// <summary>
	/// Applies damage from an obstacle: F is the fuel cost, N an immediate SpeedN loss, and D a
	/// speed penalty added to SpeedD that wears off over time. Police are called on every hit, but
	/// damage needs "Stand" and a finished grace period (InvulCD exactly 1). F of zero or less is
	/// handled as food.
	/// </summary>
	public virtual void Hit(float F,float N,float D) {
		if(PlayerPrefs.GetInt("AAvoid")==0) Code.SetAAvoid();
		CallPolice();
		Object[] lines;
		AudioClip sound;
		if(STATE == "Stand") if(InvulCD == 1)
	   	if(F > 0){
	   	Ani.Play("Hit");
	   	//Fuel
	   	if(F < MaxFuel){
	   		var Act=0;
			float Tot;
			float Off;
			// Showtiem changes the cost in the same way as the fuel drain in Update. Act is 1 only
			// at level 4. At that level a hit adds F fuel, and at levels 1–3 it costs nothing.
			if(ShowtiemCD > 0){ Act = PlayerPrefs.GetInt("Showtiem") / 4;
				Tot = 0;
				Off = F * Act;}
			else {
				Tot = F;
				Off = 0; }
	   		if(Fuel > 0) {
	   			Fuel-=(Tot-Off);
	   			// Jugger while boosting only plays the punch sound and skips the speed loss. Other
	   			// hits cut SpeedN and add to SpeedD.
	   			if(Pedal == PedalB && PlayerPrefs.GetInt("Jugger") == 1) {
	   			lines = Resources.LoadAll("SFX/Sucker/SuckerHit");
		 		sound = lines[Random.Range(0, lines.Length)] as AudioClip;
	   			}
	   			else {
		 		lines = Resources.LoadAll("SFX/Ouch");
		 		sound = lines[Random.Range(0, lines.Length)] as AudioClip;
		 		//Speed
		   		SpeedN-=N ;
		   		SpeedD+=D;}
		   		if(PlayerPrefs.GetInt("Sound") == 1){
		 		audio.Stop();
		 		audio.clip = sound;
		 		audio.Play();}
	   		}
	   		else { Fuel = 0;
	   			StartCoroutine(Death());}
	   		}
	   	else { Fuel = 0;
	   		StartCoroutine(Death());}
	   	}
	   	//Food
	   	else if(PlayerPrefs.GetInt("Sound") == 1){
	   		lines = Resources.LoadAll("SFX/Food");
	 		sound = lines[Random.Range(0, lines.Length)] as AudioClip;
	   	}
	}
	
	/// <summary>
	/// A near miss: a word effect at the character's x, a random graze sound and animation, the
	/// graze mission, and the lifetime AGraze achievement at 50. The score is added last.
	/// </summary>
	public virtual void Grazed(float score) {
		var clone = Instantiate(PunchEFF, Vector3.zero, transform.rotation) as GameObject;
		var ClonePos = clone.transform.position;
		ClonePos.x = transform.position.x;
		clone.transform.position = ClonePos;
		(clone.GetComponent(typeof(ArtWord_Code)) as ArtWord_Code).Loc = clone.transform.position;
		(clone.GetComponent(typeof(ArtWord_Code)) as ArtWord_Code).EXPAND = true;
		(clone.GetComponent(typeof(ArtWord_Code)) as ArtWord_Code).STATE = 1;
		if(PlayerPrefs.GetInt("Sound") == 1){
	   		var ran = Random.Range(1,3);
			var sound = Resources.Load("SFX/Graze/"+ran, typeof(AudioClip)) as AudioClip;
		 	audio.Stop();
		 	audio.clip = sound;
		 	audio.Play();}
		Ani.Play("Grazed");
		//Missions
		if(PlayerPrefs.HasKey("MAmtGraze")) if(PlayerPrefs.GetInt("MCurGraze")<PlayerPrefs.GetInt("MAmtGraze")) {
			PlayerPrefs.SetInt("MCurGraze",PlayerPrefs.GetInt("MCurGraze")+1);
			if(PlayerPrefs.GetInt("MCurGraze")>=PlayerPrefs.GetInt("MAmtGraze")){
					var Tip = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
					(Tip.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "DAILY MISSION COMPLETE!";
					PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardGraze"));}
			}
		if(PlayerPrefs.GetInt("AGraze")<50) {
			PlayerPrefs.SetInt("AGraze",PlayerPrefs.GetInt("AGraze")+1);
			if(PlayerPrefs.GetInt("AGraze")>=50){
				var GrazeSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(GrazeSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "LIVING ON THE EDGE";
				(GrazeSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[2] as Sprite;	}}
		ScoreAdd(score);
	}
	
	/// <summary>
	/// With Midas while boosting, food counts as a coin through CoinGet. Otherwise it only plays a
	/// food sound.
	/// </summary>
	public virtual void Food() {
		//Midas
		if(Pedal == PedalB && PlayerPrefs.GetInt("Midas") ==1) CoinGet();
		else if(PlayerPrefs.GetInt("Sound") == 1){
	   		var lines = Resources.LoadAll("SFX/Food");
		 	var sound = lines[Random.Range(0, lines.Length)] as AudioClip;
		 	audio.clip = sound;
		 	audio.Play();}
		 if(PlayerPrefs.GetInt("AAvoid")==0) Code.SetAAvoid();
	}
	
	/// <summary>
	/// Vodka gives 10 seconds of forced boost, with the magenta tint and afterimages handled in
	/// Update. It cancels Sucker stacks, Showtiem, and any active Squeaky slow motion.
	/// </summary>
	public virtual void Vodka() {
		if(PlayerPrefs.GetInt("AAvoid")==0) Code.SetAAvoid();
		Code.Showtiem();
		(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.magenta;
		VodkaCD = 10;
		(HeadFuel.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = HeadOn;
		Ani.speed = 2;
		Pedal = PedalB;
		if(PlayerPrefs.GetInt("Sound") == 1){
			audio.Stop();
			audio.clip = BoostSFX;
			audio.Play();}
		//Powerup code.
		SuckerCD = 0;
		SuckerEFF.Stop();
		StackedSucker = 0;
		ShowtiemCD = 0;
		if(SqueakCD > 0) {
			SqueakCD = 0;
			Squeaked = 1;
			var PencilColor = SqueakyEFF.color;
			PencilColor.a = 0;
			SqueakyEFF.color = PencilColor;
			// Squeaked was just reset to 1, so this returns the animation and time to normal
			// speed.
			Ani.speed = 1/Squeaked;
			Time.timeScale = Squeaked;
			}
	}
	
	/// <summary>
	/// Called when something is punched during Vodka. The name feeds the punch achievement while it
	/// is still unearned, and AVodka counts up to 20 for its sign.
	/// </summary>
	public virtual void Vodkad(string thingy) {
		Instantiate(PunchEFF, transform.position, transform.rotation);
		if(PlayerPrefs.GetInt("APunch") == 0) APunched(thingy);
		Ani.Play("Punch");
		//Achievements
		if(PlayerPrefs.GetInt("AVodka")<20) {
			PlayerPrefs.SetInt("AVodka",PlayerPrefs.GetInt("AVodka")+1);
			if(PlayerPrefs.GetInt("AVodka")==20){
				var Sign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(Sign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "DRINK & DRIVE";
				(Sign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[12] as Sprite;	}}
		CallPolice();
		if(PlayerPrefs.GetInt("Sound") == 1){
	   		var lines = Resources.LoadAll("SFX/Sucker/SuckerHit");
		 	AudioSource.PlayClipAtPoint(lines[Random.Range(0, lines.Length)] as AudioClip , transform.position);}
	}
	
	/// <summary>
	/// Called when a Sucker stack punches something. It consumes one stack and restarts the timer
	/// at level × 5 seconds if stacks remain. Otherwise it clears the tint, and Update then sees
	/// SuckerCD at 0.
	/// </summary>
	public virtual void Suckered(string thingy) {
		SuckerCD = 0;
		Instantiate(PunchEFF, transform.position, transform.rotation);
		if(PlayerPrefs.GetInt("Sound") == 1){
			var lines = Resources.LoadAll("SFX/Sucker/SuckerHit");
		 	AudioSource.PlayClipAtPoint(lines[Random.Range(0, lines.Length)] as AudioClip , transform.position);}
		if(PlayerPrefs.GetInt("APunch") == 0) APunched(thingy);
		Ani.Play("Punch");
		SuckerEFF.Stop();
		CallPolice();
		StackedSucker-=1;
		if(StackedSucker >0){
			SuckerCD = PlayerPrefs.GetInt("Sucker") * 5;
		} else  (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
	}
	
	/// <summary>
	/// Sorts the array in place by distance from the character, nearest first, using insertion
	/// sort. It returns the same array. For example, distances 5, 2, 8 end up as 2, 5, 8.
	/// </summary>
	public virtual Array StreetArray(Array amt) {
		GameObject tmpObject;
		for(var i = 0; i < amt.Count; i++) {
			var j = i;
			while(j > 0) {
				var objectA = amt[j] as GameObject;
				var objectB = amt[j-1] as GameObject;
				var distA = Vector3.Distance(objectA.transform.position, transform.position);
				var distB = Vector3.Distance(objectB.transform.position, transform.position);
                 	if(distB > distA) {
					tmpObject = amt[j-1] as GameObject;
					amt[j-1] = amt[j] as GameObject;
					amt[j] = tmpObject;
					j--;}
				else break;
			}
		}
		return amt;
	}
	
	/// <summary>
	/// Collects every police car that is neither DEAD nor already ENRAGED and enrages up to three
	/// of them. When there are more than three, they are sorted by ascending z and the first three
	/// are used.
	/// </summary>
	public virtual void CallPolice() {
		var Police = new Array();	//Storing all cop in here.
		GameObject tmpObject;
		int PoliceAmt;
		var Vehicle = GameObject.FindGameObjectsWithTag("Vehicle");
		foreach(GameObject VehicleObj in Vehicle ){
			var Cop = VehicleObj.GetComponent(typeof(PoliceCar_Code)) as PoliceCar_Code;
			var Unit = VehicleObj.GetComponent(typeof(Unit_Code)) as Unit_Code;
			if(Cop != null)  { if(!Unit.DEAD){ if(!Cop.ENRAGED){
				Police.push(VehicleObj);}
			}}
		}
		
		if(Police.length > 0){
		if(PlayerPrefs.GetInt("Sound") == 1){
	   		AudioSource.PlayClipAtPoint(Resources.Load("SFX/Siren", typeof(AudioClip)) as AudioClip , transform.position);}
		if(Police.length > 3){
			for(var i = 0; i < Police.Count; i++) {
			var j = i;
			while(j > 0) {
				var objectA = Police[j] as GameObject;
				var objectB = Police[j-1] as GameObject;
                 	if(objectB.transform.position.z > objectA.transform.position.z) {
					tmpObject = Police[j-1] as GameObject;
					Police[j-1] = Police[j] as GameObject;
					Police[j] = tmpObject;
					j--; }
				else break;
			}}
			PoliceAmt = 3;}		
		else
		PoliceAmt = Police.length;
		// Enrage receives 12, 14 and 16 for the chosen cars. Every car after the first also gets
		// OffsetX.
		for(var i = 0; i < PoliceAmt; i++){
		var PoliceObj = Police[i] as GameObject;
		(PoliceObj.GetComponent(typeof(PoliceCar_Code)) as PoliceCar_Code).Enrage(12+i*2);
		if(i != 0) (PoliceObj.GetComponent(typeof(PoliceCar_Code)) as PoliceCar_Code).OffsetX = true;}
		}
	}
	
	/// <summary>
	/// Records a stage win. Normal stages below 20 unlock the next stage. Stage 20 grants a
	/// one-time achievement and a skill point. Challenge stages 1001–1004 set their Chall flag.
	/// </summary>
	public virtual void Win() {
		STATE = "Win";
		//Achievement
		var Stage = PlayerPrefs.GetInt("Stage");
		// NewChall is worked out before the flag is set, so it is true only if this challenge was
		// not already cleared. For example, with challenges 1–3 done, the first win of stage 1004
		// grants the skill point, but winning it again does not.
		var NewChall = Stage > 1000 && Stage < 1005 && PlayerPrefs.GetInt("Chall" + (Stage-1000)) == 0;
		if(Stage < 20) if(Stage+1 > PlayerPrefs.GetInt("MaxStage")) PlayerPrefs.SetInt("MaxStage",Stage+1);
		if(Stage == 20){
			if(PlayerPrefs.GetInt("AStage") == 0){
				var WinSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(WinSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "HAPPILY EVER AFTER";
				(WinSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[20] as Sprite;	
				PlayerPrefs.SetInt("AStage",1);
				PlayerPrefs.SetInt("SkillPoint",PlayerPrefs.GetInt("SkillPoint")+1);
				WinSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(WinSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "SKILLPOINT GET!";
				}
			}
		else if(Stage == 1001) PlayerPrefs.SetInt("Chall1",1);
		else if(Stage == 1002) PlayerPrefs.SetInt("Chall2",1);
		else if(Stage == 1003) PlayerPrefs.SetInt("Chall3",1);
		else if(Stage == 1004) PlayerPrefs.SetInt("Chall4",1);
		if(NewChall && PlayerPrefs.GetInt("Chall1") == 1 
		&& PlayerPrefs.GetInt("Chall2") == 1 
		&& PlayerPrefs.GetInt("Chall3") == 1 
		&& PlayerPrefs.GetInt("Chall4") == 1){
			PlayerPrefs.SetInt("SkillPoint",PlayerPrefs.GetInt("SkillPoint")+1);
			var ChallSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
			(ChallSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "SKILLPOINT GET!";
		}
	}
	
	/// <summary>
	/// Starts the death sequence. Pedal 0 and a random Speed of 2–6 (the upper bound of the integer
	/// Random.Range is exclusive) drive the "Dead" branch of Update. DieArray is refilled with six
	/// sprite indices, and the UI, tints and particles are reset.
	/// </summary>
	public virtual IEnumerator Death() {
		Pedal = 0;
		if(PlayerPrefs.GetInt("Sound") == 1){
			var lines = Resources.LoadAll("SFX/Death/Flying");
				 AudioSource.PlayClipAtPoint(lines[Random.Range(0, lines.Length)] as AudioClip , transform.position);
		}
		Speed = Random.Range(2,7);
		DieArray = new Array(0,1,2,3,4,5);
		var MulScale = MulBox.transform.localScale;
		MulScale.x =0.1f;
		MulScale.y =0.1f;
		MulBox.transform.localScale = MulScale;
		var CoinScale = CoinBox.transform.localScale;
		CoinScale.x =0.1f;
		CoinScale.y =0.1f;
		CoinBox.transform.localScale = CoinScale;
		if(VodkaCD > 0) {
			VodkaCD = 0;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
			}
		(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
	   	if(SuckerEFF.isPlaying == true) { SuckerEFF.Stop(); SuckerEFF.Clear(); }
	   	var FuelScale = FuelBox.transform.localScale;
	   	FuelScale.x = 0;
	   	FuelBox.transform.localScale = FuelScale;
		Ani.Play("Spinning");
		var DeadPos = transform.position;
		DeadPos.y = DeadPos.y+1.5f;
		transform.position = DeadPos;
		// "Dead" is set before the coroutine yields. This stops the "Stand" branch of Update from
		// starting another Death on the next frame.
		STATE = "Dead";
		Code.Death();
		var SqueakyEFFColor = SqueakyEFF.color;
		SqueakyEFFColor.a  = 0;
		SqueakyEFF.color = SqueakyEFFColor;
		yield return null;
		// After one frame the world is nearly frozen, while the character's animation speed of
		// 1000000 × a timeScale of 0.000001 works out to about normal speed.
		Ani.speed = 1000000;
		Time.timeScale = 0.000001f;
	}
	
	/// <summary>
	/// Puts the character back above the road with a barrel, full fuel and no coins. The state
	/// becomes "Waiting". Animation speeds stay at 1000000 to offset the tiny timeScale left over
	/// from Death.
	/// </summary>
	public virtual void Respawn() {
		if(PlayerPrefs.GetInt("ARespawn")==0) {
			PlayerPrefs.SetInt("ARespawn",1);
			var RespawnSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
			(RespawnSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "HEROES NEVER DIE!";
			(RespawnSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[1] as Sprite;	}
		Barrel.SetActive(true);
		(Barrel.GetComponent(typeof(Animator)) as Animator).Play("Barrel",-1,0);
		Ani.Play("Run");
		STATE = "Waiting";
		Coins=0;
		Fuel=MaxFuel;
		Pedal=PedalN;
		Ani.speed = 1000000;
		(Barrel.GetComponent(typeof(Animator)) as Animator).speed = 1000000;
		transform.position = new Vector3(0,9.3f,0);
		var Angles = transform.eulerAngles;
		Angles.z = 0;
		transform.eulerAngles = Angles;
		// Looks up the lane limit for the respawn position, using the first lane section whose z
		// is below the character.
		for(var i = 0;i < Code.LanesPos.length;i++){
			var posz = System.Convert.ToSingle(Code.LanesPos[i]);
			if(transform.position.z > posz){
				LaneNum = System.Convert.ToInt32(Code.LanesNum[i]);
				break;
			}
		}
		TargetX=0;
		Fuel=MaxFuel;
		// A 3-second grace period after respawning.
		InvulCD = 0.5f;
	}
	
	/// <summary>
	/// Writes the final numbers to the UI and updates the stored best score and distance, which are
	/// truncated to integers. It adds this run's coins to the stored Coin total and saves
	/// PlayerPrefs.
	/// </summary>
	public virtual void SetScores() {
		(CoinBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Coins.ToString();
		(MulBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Floor(Multiplier).ToString();
		(DistBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Round(Distance).ToString()+"m";
		(ScoreBox.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Round(Score).ToString()+"pts";
		//Best Score and Distance
		var BScore = PlayerPrefs.GetInt("Score");
		if(BScore < Score) {
			PlayerPrefs.SetInt("Score",(int)Score);
			Code.BestScore.text = PlayerPrefs.GetInt("Score") + "pts";
			}
		BScore = PlayerPrefs.GetInt("Dist");
		if(BScore < Distance) {
			PlayerPrefs.SetInt("Dist",(int)Distance);
			Code.BestDist.text = PlayerPrefs.GetInt("Dist") + "m";
			}
		PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin")+Coins);
		// RateCoin collects coins only until the game is rated, and it stops once it reaches 2000.
		if(PlayerPrefs.GetInt("Rated") == 0) if(PlayerPrefs.GetInt("RateCoin") < 2000) PlayerPrefs.SetInt("RateCoin",PlayerPrefs.GetInt("RateCoin")+Coins);
		// On iPhone and Android the run's coins are also passed to a shared store helper, and on
		// iPhone the best score is submitted as well.
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			Soomla.Store.Example.ExampleWindow.SharedCode().AddThingy(Coins);
			KTGameCenter.SharedCenter().SubmitScore(PlayerPrefs.GetInt("Score"),"ScoreId");
			}
		else if(Application.platform == RuntimePlatform.Android) Soomla.Store.Example.ExampleWindow.SharedCode().AddThingy(Coins);
		PlayerPrefs.Save();
	}
	
	//Achievement punch
	public virtual void SetAPunch() {
		// Thirteen names must each be punched during a run to earn the achievement. Progress is
		// kept only in this field, so it is rebuilt whenever StartGame runs while the achievement
		// is still unearned.
		APunch = new Array("Coin","Vodka","Cat","HotDog","IceCream","FoodCar","Car","CarJ","DrunkCar","OilTanker","PoliceCar","RoadBlock","ManholeCover") ;
	}
	
	/// <summary>
	/// Removes the first entry equal to the given name. Duplicates or unknown names leave the list
	/// unchanged.
	/// </summary>
	public virtual void APunched(string thingy) {
		var i = 0;
		while (i < APunch.length && !Equals(APunch[i], thingy)) {
			i++;
		}
		if (i < APunch.length) APunch.RemoveAt(i);
		// Emptying the list marks the achievement as earned. From then on, the APunch check in
		// StartGame, Vodkad and Suckered stops calling into this method.
		if(APunch.length==0) {
			PlayerPrefs.SetInt("APunch",1);
			var PunchSign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
			(PunchSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "PUNCH OUT";
			(PunchSign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = Resources.LoadAll("AchievementIcons")[18] as Sprite;	}	
	}
}
