/*
 * Runs one play session of a scrolling road game: it sizes the camera, lays out the starting road
 * grid, then each frame adds road rows ahead, moves tagged objects toward the player and removes
 * them once they are behind. A road stretch is counted down in rows in RoadCount; when it reaches
 * RoadEnd a timed junction phase starts, with a countdown in TimeLeft and a distance in DistLeft.
 * When DistLeft runs out, the phase ends as a pass or a fail. At Stage 9999 the loop then restarts
 * harder; otherwise the end screen follows. StartGame must run before Update, since Update reads
 * LastRoad, Code and Level, which StartGame sets.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Game_Code : MonoBehaviour {

	public int Stage;
	/// <summary>
	/// Row count at which the junction phase starts; Update sets it when RoadCount equals this
	/// value.
	/// </summary>
	public int RoadEnd;
	/// <summary>
	/// Dirt tile at column 0 of the newest road row; new rows are placed one unit past its z.
	/// </summary>
	public GameObject LastRoad;
	/// <summary>
	/// Rows left in the current road stretch. At 0, Update places a junction piece and moves it to
	/// -1. Decrements stop once it is no longer above -10.
	/// </summary>
	public int RoadCount;
	/// <summary>
	/// Countdown to the next spawner. It falls faster on a wider road or at higher speed.
	/// </summary>
	public float SpawnCD;
	public int prevSpawn;
	public float SpawnMin;
	public float SpawnMax;
	public float SpawnTime;
	/// <summary>
	/// Seconds until the post-junction step runs: the win screen, or the next endless stretch at
	/// Stage 9999.
	/// </summary>
	public float MusicCD;
	public bool SPAWNING;
	public bool JUNCTIONING;
	public AudioClip NewJunctionSFX;
	public AudioClip PassSFX;
	public AudioClip FailSFX;
	public AudioClip CurBGM;
	public AudioClip WarningBGM;
	public AudioClip ShowtiemBGM;
	public float TimeLeft;
	public float DistLeft;
	public GameObject TimeBox;
	public GameObject DistBox;
	public GameObject TopGUI;
	public GameObject WhiteFlash;
	public float SFXPos;
	public GameObject SpawnerEFF;
	public GameObject DirtBlockEFF;
	public GameObject GrassBlockEFF;
	public GameObject JunctionEFF;
	/// <summary>
	/// Road half-widths in the order they were chosen. The last entry is the width used for new
	/// rows.
	/// </summary>
	public UnityScript.Lang.Array LanesNum;
	/// <summary>
	/// Z positions of lane-width changes. Each starts at 20.5 and scrolls toward the player.
	/// </summary>
	public UnityScript.Lang.Array LanesPos;
	/// <summary>
	/// Rows left before the next lane-width change, re-rolled to 5..9 after each change.
	/// </summary>
	public int LaneCD;
	public bool DEAD;
	public GameObject EndScreen;
	public SpriteRenderer EndSign;
	public Sprite WinSpr;
	public Sprite LoseSpr;
	public Sprite RespawnSpr;
	public Sprite NextStageSpr;
	public Sprite NoStageSpr;
	public GameObject GeneticBtn;
	public TextMesh DistCount;
	public TextMesh ScoreBox;
	public TextMesh BestDist;
	public TextMesh BestScore;
	public TextMesh TotalCoins;
	public TextMesh RespawnBox;
	public int RespawnPrice;
	public GameObject PowerBtn;
	public Missions_Code Missions;

	public Alrilio_Code Code;
	public Level_Code Level;

	/// <summary>
	/// Names of object kinds still to be scrolled past and destroyed for the achievement; each is
	/// removed when first seen.
	/// </summary>
	public UnityScript.Lang.Array AAvoid;

	public virtual void StartGame ()
	{
		// Saves the starting clip so later restarts can return to it at the 13 second mark.
		CurBGM = audio.clip;
		audio.Play();
		int LaneNum;
		float width = camera.pixelWidth;
		float height = camera.pixelHeight;
		// Picks a view size from the aspect ratio. For example, 16:10 gives 11 - floor(6) = 5 and
		// 3:2 gives 6. 4:3 gives 11 - 3 = 8, which is clamped to 7.
		float factor = 11 - Mathf.Floor((width / height - 1) * 10);
		if (factor > 7) {
			factor = 7;
		} else {
			if (factor < 5) {
				factor = 5;
			}
		}
		Camera.main.orthographicSize = factor;
		GameObject AlrilioObject = GameObject.Find("Alrilio");
		this.Code = (Alrilio_Code) AlrilioObject.GetComponent(typeof(Alrilio_Code));
		this.Level = (Level_Code) gameObject.GetComponent(typeof(Level_Code));
		WhiteFlash.SetActive(true);
		// Screen x at half the pixel width, minus the screen origin, gives a world width. The side
		// HUD groups are placed at ± that width scaled by 1.413.
		Vector3 MaxCamWidth = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth/2, 0, 0)) - Camera.main.ScreenToWorldPoint(Vector3.zero);
		float MaxWidth = MaxCamWidth.x*1.413f;
		GameObject HUDOBJ = GameObject.Find("LGUI");
		HUDOBJ.transform.localPosition = new Vector3(-MaxWidth, HUDOBJ.transform.localPosition.y, HUDOBJ.transform.localPosition.z);
		HUDOBJ = GameObject.Find("RGUI");
		HUDOBJ.transform.localPosition = new Vector3(MaxWidth, HUDOBJ.transform.localPosition.y, HUDOBJ.transform.localPosition.z);
		GameObject ThumbCont = GameObject.Find("Thumbs");
		Destroy(ThumbCont, 3);
		// A Music setting of 0 keeps the clip playing but silent.
		if (PlayerPrefs.GetInt("Music") == 0) {
			audio.volume = 0;
		}
		// Each arm slot that is set adds a power button. Its name and FunctionTask are built from
		// the stored slot string.
		if (PlayerPrefs.GetString("LeftArm") != string.Empty) {
			GameObject PowerButton = (GameObject) Instantiate(PowerBtn);
			PowerButton.transform.parent = gameObject.transform;
			PowerButton.transform.localPosition = new Vector3(-4, -4.5f, 4);
			PowerButton.transform.localRotation = Quaternion.identity;
			PowerButton.name = PlayerPrefs.GetString("LeftArm") + "Power";
			((MouseEvent_Code) PowerButton.GetComponent(typeof(MouseEvent_Code))).Alrilio = Code;
			((MouseEvent_Code) PowerButton.GetComponent(typeof(MouseEvent_Code))).FunctionTask = PlayerPrefs.GetString("LeftArm");
		}
		if (PlayerPrefs.GetString("RightArm") !=  string.Empty) {
			GameObject PowerButton = (GameObject) Instantiate(PowerBtn);
			PowerButton.transform.parent = gameObject.transform;
			PowerButton.transform.localPosition = new Vector3(4, -4.5f, 4);
			PowerButton.transform.localRotation = Quaternion.identity;
			PowerButton.name = PlayerPrefs.GetString("RightArm") + "Power";
			((MouseEvent_Code) PowerButton.GetComponent(typeof(MouseEvent_Code))).Alrilio = Code;
			((MouseEvent_Code) PowerButton.GetComponent(typeof(MouseEvent_Code))).FunctionTask = PlayerPrefs.GetString("RightArm");
		}
		
		// Set Scores
		BestDist.text = PlayerPrefs.GetInt("Dist") + "m";
		BestScore.text = PlayerPrefs.GetInt("Score") + "pts";
		Stage = PlayerPrefs.GetInt("Stage");
		// Undoes the near-zero time scale that SetEnd leaves behind.
		if (Time.timeScale < 0.1f) {
			Time.timeScale = 1;
		}
		GameObject Spawn = null;
		
		// Lane and Road Spawn
		LaneNum = System.Convert.ToInt32(LanesNum[LanesNum.length-1]);
		for (int i = -7; i <= 20; i++) {
			for (int j = -12; j <= 13; j++) {
				
				// Select tile
				if (j < -LaneNum || j > LaneNum) {
					Spawn = GrassBlockEFF;
				} else {
					Spawn = DirtBlockEFF;	
				}
				if (Spawn != null) {
					
					// First Draw
					GameObject Tile = (GameObject) Instantiate(Spawn, new Vector3(j, 0, i), Spawn.transform.rotation);
					if (Spawn == DirtBlockEFF) {
						// Even dirt columns are darkened to stripe the road; C# gives -2 % 2 == 0,
						// so negative even columns count too. LastRoad ends up as the row-20
						// centre tile, which exists only when column 0 is dirt.
						if (j % 2 == 0) {
							((SpriteRenderer) Tile.GetComponent(typeof(SpriteRenderer))).color = new Color(0.7f, 0.7f, 0.7f);
							if (i == 20 && j == 0) {
								LastRoad = Tile;
							}
						}
					} else if (Spawn == GrassBlockEFF) {
						((Grass_Code) Tile.GetComponent(typeof(Grass_Code))).LaneNum = LaneNum;
					}
				}
			}
		}
		// Schedules the first lane-width change 5 to 9 rows ahead.
		LaneCD = Random.Range(5, 10);
		LanesPos = new UnityScript.Lang.Array();
		Code.LaneNum = LaneNum;
		Code.StartGame();
		// Mission 1 progress that is below its target is cleared at the start of each run.
		if (PlayerPrefs.GetInt("MCur1") < PlayerPrefs.GetInt("MAmt1")) {
			PlayerPrefs.SetInt("MCur1", 0);
		}
		// The avoid list is built only while the achievement is not yet earned, matching the guard
		// around AAvoided calls.
		if (PlayerPrefs.GetInt("AAvoid") == 0) {
			SetAAvoid();
		}
	}

	public virtual void Update ()
	{
		if (MusicCD > 0) {
			MusicCD -= Time.deltaTime;
			if (MusicCD <= 0) {
				// For stages other than 9999, the 2 second delay after a junction ends in the win
				// screen. At 9999, a new stretch of 300..499 rows starts, with its junction at
				// 60..199 rows left.
				if (Stage != 9999) {
					SetWin();
				} else {
					if (PlayerPrefs.GetInt("Sound") == 1) {
						AudioSource.PlayClipAtPoint(NewJunctionSFX, transform.position);
					}
					audio.clip = CurBGM;
					audio.time = 13;
					audio.Play();
					SPAWNING = true;
					SpawnCD = 1;
					RoadCount = Random.Range(300, 500);
					RoadEnd = Random.Range(60, 200);
				}
				MusicCD = 0;
			}
		}
		int AddRoad = 0;
		if (!DEAD) {
			if (RoadCount != 0) {
				// Each frame restarts from the newest listed width, so width changes carry over
				// between frames.
				AddRoad = System.Convert.ToInt32(LanesNum[LanesNum.length-1]);
				bool Junction = false;
				// Fills rows until the road reaches z 20; at a high speed, several rows may be
				// added in one frame.
				while (LastRoad.transform.position.z < 20) {
					if (RoadCount > -10) {
						RoadCount--;
						// Junction is sticky, so it stays true even if later rows in the same
						// frame pass RoadEnd.
						Junction = Junction || RoadCount == RoadEnd;
						// Above stage 16, the width moves by ±1 every few rows and is kept within
						// 1..5. 6 becomes 4 and 0 becomes 2.
						if (Stage > 16) {
							if (LaneCD > 0) {
								LaneCD--;
							} else {
								if (Random.Range(0, 2) == 0) {
									AddRoad += 1;
								} else {
									AddRoad -= 1;
								}
								if (AddRoad > 5) {
									AddRoad -= 2;
								} else if (AddRoad < 1) {
									AddRoad += 2;
								}
								LaneCD = Random.Range(5, 10);
								LanesNum.push(AddRoad);
								LanesPos.push(20.5f);
							}
						}
					}
					Vector2 Pos = new Vector2(LastRoad.transform.position.x, LastRoad.transform.position.z);
					GameObject Spawn = null;
					for (int j = -12; j <= 13; j++) {
						
						// Select tile
						if (j < -AddRoad || j > AddRoad) {
							Spawn = GrassBlockEFF;
						} else {
							Spawn = DirtBlockEFF;	
						}
						if (Spawn != null) {
							
							// First Draw
							GameObject Tile = (GameObject) Instantiate(Spawn, new Vector3(j, 0, Pos.y+1), Spawn.transform.rotation);
							if (Spawn == DirtBlockEFF) {
								if (j % 2 == 0) {
									((SpriteRenderer) Tile.GetComponent(typeof(SpriteRenderer))).color = new Color(0.7f, 0.7f, 0.7f);
									if (j == 0) {
										LastRoad = Tile;
									}
								}
							} else if (Spawn == GrassBlockEFF) {
								((Grass_Code) Tile.GetComponent(typeof(Grass_Code))).LaneNum = AddRoad;
							}
						}
					}
					// Stops at the end of the stretch so the next frame's else branch can place
					// the junction piece.
					if (RoadCount == 0) break;
				}
				if (Junction) {
					JUNCTIONING = true;
					Color FlashColor = ((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color;
					FlashColor.a = 0.8f;
					((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color = FlashColor;
					TopGUI.transform.localPosition = new Vector3(TopGUI.transform.localPosition.x, 3.1f, TopGUI.transform.localPosition.z);
					if (TimeLeft == 0) {
						// TimeLeft is only set when it is zero, so an unfinished timer is kept.
						// For example, 100 rows at SpawnTime 2 gives 50 s, and DistLeft becomes
						// 123.
						TimeLeft = (float) RoadCount / SpawnTime;
					}
					DistLeft = RoadCount + 23;
					// The warning track only replaces the music when neither Code cooldown is
					// running; Unshowtime chooses it later instead.
					if (Code.ShowtiemCD == 0 && Code.VodkaCD == 0) {
						audio.clip = WarningBGM;
						audio.time = 0;
						audio.Play();
					}
				}
			} else {
				// The junction piece goes 3 units past the last row and becomes LastRoad.
				// RoadCount -1 makes later frames go back to adding rows.
				GameObject Spawn = (GameObject) Instantiate(JunctionEFF, new Vector3(0, 0, LastRoad.transform.position.z+3), Quaternion.identity);
				LastRoad = Spawn;
				SpawnCD = 0;
				RoadCount -= 1;
			}
			float Spd = Code.Speed;
			if (LanesPos.length > 0) {
				// Each lane-change marker scrolls with the world. Once one passes -5, the front
				// entries of both lists are dropped together, and k steps back so the shifted list
				// is checked again.
				for (int k = 0; k < LanesPos.length; k++) {
					float LanePos = System.Convert.ToSingle(LanesPos[k]);
					LanePos -= Spd * Time.deltaTime;
					LanesPos[k] = LanePos;
					if (LanePos < -5) {
						LanesNum.RemoveAt(0);
						LanesPos.RemoveAt(0);
						k--;
					}
				}
			}
			if (Code.STATE == "Stand") {
				if (SpawnCD > 0) {
					// Scaling by AddRoad makes wider roads spawn more often. For example, width 4
					// at speed 5 takes 20 units per second off SpawnCD.
					SpawnCD -= Spd*AddRoad*Time.deltaTime;
				} else if (SpawnCD <= 0) {
					// No spawner is placed while the junction piece sits beyond z 22.
					if (LastRoad.transform.position.z < 22) {
						GameObject Spawn = (GameObject) Instantiate(SpawnerEFF, new Vector3(0, 0, 22), transform.rotation);
						Spawner_Code SpawnCode = (Spawner_Code) Spawn.GetComponent(typeof(Spawner_Code));
						SpawnCode.Type = 1;
						SpawnCode.CarInt = Level.CarInt;
						SpawnCode.RoadBlockInt = Level.RoadBlockInt;
						SpawnCode.FoodInt = Level.FoodInt;
						SpawnCode.CatInt = Level.CatInt;
						SpawnCode.DrunkInt = Level.DrunkInt;
						SpawnCode.ManHoleInt = Level.ManHoleInt;
						SpawnCode.PoliceInt = Level.PoliceInt;
						SpawnCode.OilTankInt = Level.OilTankInt;
						SpawnCode.VodkaInt = Level.VodkaInt;
						SpawnCode.prevPos = prevSpawn;
						SpawnCode.LaneNum = AddRoad;
						SpawnCD = Random.Range(SpawnMin, SpawnMax);
					}
				}
			}
			if (JUNCTIONING) {
				// Fades the junction flash by one alpha unit per second and clamps it at zero.
				if (((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color.a > 0) {
					Color FlashColor = ((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color;
					FlashColor.a = FlashColor.a - Time.deltaTime;
					((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color = FlashColor;
					if (((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color.a < 0) {
						FlashColor = ((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color;
						FlashColor.a = 0;
						((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color = FlashColor;
					}
				}
				if (TimeLeft > 0) {
					TimeLeft -= Time.deltaTime;
					if (TimeLeft > 0) {
						((TextMesh) TimeBox.GetComponent(typeof(TextMesh))).text = (Mathf.Floor(TimeLeft * 10) / 10).ToString();
					} else {
						((TextMesh) TimeBox.GetComponent(typeof(TextMesh))).text = "0";
						TimeLeft = 0;
					}
				}
				if (DistLeft > 0) {
					DistLeft -= Spd * Time.deltaTime;
					((TextMesh) DistBox.GetComponent(typeof(TextMesh))).text = Mathf.Round(DistLeft).ToString();
				} else {
					((TextMesh) DistBox.GetComponent(typeof(TextMesh))).text = string.Empty;
					JUNCTIONING = false;
					audio.Stop();
					if (TimeLeft > 0) {
						GameObject TimeX = (GameObject) Instantiate(Resources.Load("System/ExpanderText", typeof(GameObject)), Vector3.zero, transform.rotation);
						TimeX.transform.parent = gameObject.transform;
						TimeX.transform.localPosition = TimeBox.transform.localPosition;
						((TextMesh) TimeX.GetComponent(typeof(TextMesh))).color = Color.red;
						((ExpanderText_Code) TimeX.GetComponent(typeof(ExpanderText_Code))).Loc = Vector3.zero;
						((ExpanderText_Code) TimeX.GetComponent(typeof(ExpanderText_Code))).EXPAND = true;
						((TextMesh) TimeX.GetComponent(typeof(TextMesh))).text = ((TextMesh) TimeBox.GetComponent(typeof(TextMesh))).text;
						((TextMesh) TimeBox.GetComponent(typeof(TextMesh))).text = string.Empty;
						// The bonus is inversely proportional to the time left: 4 s left gives
						// 2500 and 2 s gives 5000.
						float BonusScore = (10000 / TimeLeft);
						Code.ScoreAdd(BonusScore);
						TimeLeft = 0;
						GameObject InfoText = (GameObject) Instantiate(Resources.Load("System/ExpanderText", typeof(GameObject)), Vector3.zero, transform.rotation);
						InfoText.transform.position = new Vector3(Code.gameObject.transform.position.x, InfoText.transform.position.y, InfoText.transform.position.z);
						((ExpanderText_Code) InfoText.GetComponent(typeof(ExpanderText_Code))).Loc = new Vector3(0, 0, 6);
						((ExpanderText_Code) InfoText.GetComponent(typeof(ExpanderText_Code))).EXPAND = true;
						((TextMesh) InfoText.GetComponent(typeof(TextMesh))).text = "BONUS: \n" + (Mathf.Floor((BonusScore)));
						EndSign.sprite = WinSpr;
						((SpriteRenderer) GeneticBtn.GetComponent(typeof(SpriteRenderer))).sprite = NextStageSpr;
						((MouseEvent_Code) GeneticBtn.GetComponent(typeof(MouseEvent_Code))).FunctionTask = "Next";
						RespawnBox.text = string.Empty;
						if (Stage < 9999) {
							Code.Win();
						}
						if (PlayerPrefs.GetInt("Sound") == 1) {
							AudioSource.PlayClipAtPoint(PassSFX, transform.position);
						}
					} else {
						if (PlayerPrefs.GetInt("Sound") == 1) {
							AudioSource.PlayClipAtPoint(FailSFX, transform.position);
						}
						GameObject InfoText = (GameObject) Instantiate(Resources.Load("System/ExpanderText", typeof(GameObject)), Vector3.zero, transform.rotation);
						InfoText.transform.position = new Vector3(Code.gameObject.transform.position.x, InfoText.transform.position.y, InfoText.transform.position.z);
						((ExpanderText_Code) InfoText.GetComponent(typeof(ExpanderText_Code))).Loc = new Vector3(0, 0, 6);
						((ExpanderText_Code) InfoText.GetComponent(typeof(ExpanderText_Code))).EXPAND = true;
						((TextMesh) InfoText.GetComponent(typeof(TextMesh))).text = "NOT IN\nTIME";
						EndSign.sprite = LoseSpr;
						((SpriteRenderer) GeneticBtn.GetComponent(typeof(SpriteRenderer))).sprite = NoStageSpr;
						((MouseEvent_Code) GeneticBtn.GetComponent(typeof(MouseEvent_Code))).FunctionTask = string.Empty;
						RespawnBox.text = string.Empty;
						// A fail outside Stage 9999 sets Code to the Win state and schedules
						// SetWin, which shows the end screen with the fail sign set above.
						if (Stage != 9999) {
							Code.STATE = "Win";
						}
					}
					if (Stage != 9999) {
						MusicCD = 2;
						// All vehicles are cleared at the end of a stage: oil tankers explode and
						// the others are marked dead.
						GameObject[] Vehicles = GameObject.FindGameObjectsWithTag("Vehicle");
						foreach (GameObject Vehicle in Vehicles) {
							if (Vehicle.name == "OilTanker") {
								((OilTank_Code) Vehicle.GetComponent(typeof(OilTank_Code))).Exploder();
							} else {
								((Unit_Code) Vehicle.GetComponent(typeof(Unit_Code))).DEAD = true;
							}
						}
					} else {
						// Endless mode gets harder each loop. SpawnMin drops by 0.1 while above
						// 0.1 and SpawnTime rises by 0.1 while below 4, which shortens the next
						// junction timer.
						if (SpawnMin > 0.1f) {
							SpawnMin = SpawnMin - 0.1f;
						}
						if (SpawnTime < 4f) {
							SpawnTime = SpawnTime + 0.1f;
						}
						MusicCD = 2.5f;
						Code.PedalN = Code.PedalN + 0.2f;
						Code.PedalB = Code.PedalB + 0.4f;
					}
					TopGUI.transform.localPosition = new Vector3(TopGUI.transform.localPosition.x, 6f, TopGUI.transform.localPosition.z);
					// Ends an active Code vodka cooldown by setting it just below zero, and resets
					// the player tint.
					if (Code.VodkaCD > 0) {
						Code.VodkaCD = -0.01f;
						((SpriteRenderer) Code.GetComponent(typeof(SpriteRenderer))).color = Color.white;
					}
					SPAWNING = false;
				}
			}
			// Moves the world toward the player instead of moving the player. Anything past z -20
			// is destroyed.
			GameObject[] Objs = GameObject.FindGameObjectsWithTag("Road");
			foreach (GameObject Obj in Objs) {
				if (Obj.transform.position.z > -20) {
					Obj.transform.position = new Vector3(Obj.transform.position.x, Obj.transform.position.y, Obj.transform.position.z-Spd*Time.deltaTime);
				} else {
					Destroy(Obj);
				}
			}
			Objs = GameObject.FindGameObjectsWithTag("Vehicle");
			foreach (GameObject Obj in Objs) {
				if (Obj.transform.position.z > -20) {
					Obj.transform.position = new Vector3(Obj.transform.position.x, Obj.transform.position.y, Obj.transform.position.z-Spd*Time.deltaTime);
				} else {
					// Vehicles and items that leave the screen behind the player count toward the
					// avoid achievement.
					if (PlayerPrefs.GetInt("AAvoid") == 0) {
						AAvoided(Obj.name);
					}
					Destroy(Obj);
				}
			} 
			Objs = GameObject.FindGameObjectsWithTag("Item");
			foreach (GameObject Obj in Objs) {
				if (Obj.transform.position.z > -20) {
					Obj.transform.position = new Vector3(Obj.transform.position.x, Obj.transform.position.y, Obj.transform.position.z-Spd*Time.deltaTime);
				} else {
					if (PlayerPrefs.GetInt("AAvoid") == 0) {
						AAvoided(Obj.name);
					}
					Destroy(Obj);
				}
			} 
		}
	}

	public virtual void SetAAvoid ()
	{
		AAvoid = new UnityScript.Lang.Array(new string[]{ "Coin", "Vodka", "Cat", "HotDog", "IceCream", "FoodCar", "Car", "CarJ", "DrunkCar", "OilTanker", "PoliceCar", "RoadBlock", "ManholeCover", "Manhole"});
	}

	public virtual void AAvoided (string thingy)
	{
		int Loc = 0;
		// Finds the first entry whose name is an exact match; names not in the list change
		// nothing.
		while (Loc < AAvoid.length && !object.Equals(AAvoid[Loc], thingy)) {
			Loc += 1;
		}
		if (Loc < AAvoid.length) {
			AAvoid.RemoveAt(Loc);
		}
		// Once every kind has been passed, the achievement is stored and shown with icon index 16
		// of the loaded set.
		if (AAvoid.length == 0) {
			PlayerPrefs.SetInt("AAvoid", 1);
			GameObject MissionSign = (GameObject) Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)));
			((AchievementSign_Code) MissionSign.GetComponent(typeof(AchievementSign_Code))).Tip.text = "UNTOUCHABLE";
			Object[] ListSprite = Resources.LoadAll("AchievementIcons");
			((AchievementSign_Code) MissionSign.GetComponent(typeof(AchievementSign_Code))).Icon.sprite = ListSprite[16] as Sprite;
		}
	}

	public virtual void Showtiem ()
	{
		audio.Stop();
		audio.clip = ShowtiemBGM;
		audio.Play();
	}

	public virtual void Unshowtime ()
	{
		// Only switches back if music is playing. During a junction the warning track resumes from
		// its current point; otherwise the stage track resumes at 13 s.
		if (audio.isPlaying) {
			audio.Stop();
			if (JUNCTIONING) {
				audio.clip = WarningBGM;
			} else {
				audio.clip = CurBGM;
				audio.time = 13;
			}
			audio.Play();
		}
	}

	public virtual void Death ()
	{
		int RandomSFX;
		Color FlashColor = ((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color;
		FlashColor.a = 0;
		((SpriteRenderer) WhiteFlash.GetComponent(typeof(SpriteRenderer))).color = FlashColor;
		// DEAD stops all scrolling, road building and spawning in Update.
		DEAD = true;
		if (PlayerPrefs.GetInt("Sound") == 1) {
			// The integer Range excludes its maximum, so the clip is 1, 2 or 3.
			RandomSFX = Random.Range(1, 4);
			AudioSource.PlayClipAtPoint((AudioClip) Resources.Load("SFX/Gameover/" + RandomSFX, typeof(AudioClip)), transform.position);
		}
		audio.clip = (AudioClip) Resources.Load("SFX/Dead", typeof(AudioClip));
		// The death clip plays once; Respawn turns looping back on.
		audio.loop = false;
		audio.Play();
	}

	public virtual void SetEnd ()
	{
		Code.SetScores();
		DistCount.text = Mathf.Round(Code.Distance) + "m";
		ScoreBox.text = Mathf.Round(Code.Score) + "pts";
		TotalCoins.text = (PlayerPrefs.GetInt("Coin")).ToString();
		EndSign.sprite = LoseSpr;
		// Only Stage 9999 offers a paid respawn at the current price; other stages show no
		// next-stage action.
		if (Stage == 9999) {
			((SpriteRenderer) GeneticBtn.GetComponent(typeof(SpriteRenderer))).sprite = RespawnSpr;
			((MouseEvent_Code) GeneticBtn.GetComponent(typeof(MouseEvent_Code))).FunctionTask = "Respawn";
			RespawnBox.text = RespawnPrice.ToString();
		} else {
			((SpriteRenderer) GeneticBtn.GetComponent(typeof(SpriteRenderer))).sprite = NoStageSpr;
			((MouseEvent_Code) GeneticBtn.GetComponent(typeof(MouseEvent_Code))).FunctionTask = string.Empty;
			RespawnBox.text = string.Empty;
		}
		Missions.UpdateMissions();
		EndScreen.SetActive(true);
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
		AdMobCode.SharedCode().RequestPage();
		StartCoroutine(ShowPage());
		}
		// Nearly freezes the game but not completely. ShowPage scales its wait by this factor, so
		// its delay still lasts about half a real second.
		Time.timeScale = 0.000001f;
	}

	public virtual void SetWin ()
	{
		Code.SetScores();
		DistCount.text = Mathf.Round(Code.Distance) + "m";
		ScoreBox.text = Mathf.Round(Code.Score) + "pts";
		TotalCoins.text = (PlayerPrefs.GetInt("Coin")).ToString();
		RespawnBox.text = string.Empty;
		Missions.UpdateMissions();
		EndScreen.SetActive(true);
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
		AdMobCode.SharedCode().RequestPage();
		StartCoroutine(ShowPage());
		}
	}

	public virtual IEnumerator ShowPage ()
	{
		// WaitForSeconds uses scaled time. Multiplying by timeScale gives about 0.5 s of real time
		// at any scale: 0.5 × 0.000001 scaled seconds at the frozen scale.
		yield return new WaitForSeconds(0.5f * Time.timeScale);
		if (AdMobCode.SharedCode().interstitial.IsLoaded()) {
			AdMobCode.SharedCode().interstitial.Show();
		} else {
			// If the ad is not ready, SeePage and ShowPage call each other every half second until
			// the ad is shown or the end screen is hidden.
			SeePage();
		}
	}

	public virtual void SeePage ()
	{
		if (AdMobCode.SharedCode().interstitial.IsLoaded()) {
			AdMobCode.SharedCode().interstitial.Show();
		} else if (EndScreen.activeSelf) {
			StartCoroutine(ShowPage());
		}
	}

	public virtual void Respawn ()
	{
		// Reads the stored stage rather than the Stage field. The coins are taken without a
		// balance check in this method.
		if (PlayerPrefs.GetInt("Stage") == 9999) {
			PlayerPrefs.SetInt("Coin", (PlayerPrefs.GetInt("Coin")) - RespawnPrice);
			EndScreen.gameObject.SetActive(false);
			// Each respawn in a session costs double the last: 100, then 200, then 400.
			RespawnPrice *= 2;
			Code.Respawn();
			if (JUNCTIONING) {
				audio.clip = WarningBGM;
			} else {
				audio.clip = CurBGM;
				audio.time = 13;
			}
			audio.loop = true;
			audio.Play();
		}
	}
}
