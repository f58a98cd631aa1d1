/*
 * Runs a cat that wanders in the +z direction, sliding between whole-number x lanes and reacting
 * to the player and to traffic. Start pins it to ground height, finds the player component on the
 * object named Alrilio and the game component on the main camera, rolls a speed and reads the road
 * width at its z. Update either flies a punched cat away or moves it and eases x toward TargetX.
 * OnTriggerEnter acts only while the player stands: a touch becomes a punch or a pickup, and a
 * vehicle hit becomes a lane dodge or a ghost.
 */
using System;
using UnityEngine;

[Serializable]
public class Cat_Code : MonoBehaviour
{
	/// <summary>
	/// Rolled between -2 and -1 and subtracted from z, so z grows by 1 to 2 units per second; a
	/// ghost cat drops to 0.5.
	/// </summary>
	public float Speed;

	public bool AVOIDED;

	public float TargetX;

	public AudioClip GetSFX;

	public AudioClip DeadSFX;

	public Animator Ani;

	public bool GHOST;

	public Alrilio_Code Alrilio;

	public Game_Code Game;

	public bool PUNCHED;

	public int LaneNum;

	public virtual void Start()
	{
		Vector3 position = transform.position;
		position.y = -0.7f;
		transform.position = position;
		GameObject alrilioObject = GameObject.Find("Alrilio");
		Alrilio = (Alrilio_Code)alrilioObject.GetComponent(typeof(Alrilio_Code));
		Game = (Game_Code)Camera.main.GetComponent(typeof(Game_Code));
		TargetX = transform.position.x;
		Speed = UnityEngine.Random.Range(-2f, -1f);
		// LanesNum is read one slot ahead of LanesPos: with boundaries [10] and counts [1, 2], z =
		// 5 stops at the boundary and takes 1, while z = 15 passes it and takes 2.
		if (Game.LanesPos.length > 0)
		{
			for (int laneIndex = 0; laneIndex < Game.LanesPos.length; laneIndex++)
			{
				float lanePos = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Game.LanesPos[laneIndex]);
				if (!(transform.position.z >= lanePos))
				{
					LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[laneIndex]);
					break;
				}
				else
				{
					LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[laneIndex + 1]);
				}
			}
		}
		else
		{
			LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[0]);
		}
	}

	public virtual void OnTriggerEnter(Collider coll)
	{
		if (!(Alrilio.STATE == "Stand"))
		{
			return;
		}
		if (coll.gameObject.tag == "Player")
		{
			// While SuckerCD runs, a touch knocks the cat away instead of collecting it; removing
			// the tag and collider stops it triggering again while Update flies it off.
			if (!PUNCHED && !(Alrilio.SuckerCD <= 0f))
			{
				PUNCHED = true;
				gameObject.tag = "Untagged";
				Ani.Play("CatS");
				Destroy(collider);
				if (PlayerPrefs.GetInt("Sound") == 1)
				{
					AudioSource.PlayClipAtPoint(DeadSFX, transform.position);
				}
				Alrilio.Suckered("Cat");
				return;
			}
			if (PlayerPrefs.GetInt("AAvoid") == 0)
			{
				Alrilio.Code.SetAAvoid();
			}
			if (PlayerPrefs.GetInt("Sound") == 1)
			{
				AudioSource.PlayClipAtPoint(GetSFX, transform.position);
			}
			Alrilio.Ani.Play("Cat");
			// A ghost cat adds 1 to the multiplier and a normal one 5; only normal cats count
			// toward ACat and the mission.
			if (GHOST)
			{
				Alrilio.Multiplier++;
			}
			else
			{
				Alrilio.Multiplier += 5;
				// ACat stops at 50, so the sign appears only on the pickup that reaches exactly
				// 50.
				if (PlayerPrefs.GetInt("ACat") < 50)
				{
					PlayerPrefs.SetInt("ACat", PlayerPrefs.GetInt("ACat") + 1);
					if (PlayerPrefs.GetInt("ACat") >= 50)
					{
						GameObject achievementSign = (GameObject)Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)));
						((AchievementSign_Code)achievementSign.GetComponent(typeof(AchievementSign_Code))).Tip.text = "CAT WHISPERER";
						UnityEngine.Object[] icons = Resources.LoadAll("AchievementIcons");
						((AchievementSign_Code)achievementSign.GetComponent(typeof(AchievementSign_Code))).Icon.sprite = icons[9] as Sprite;
					}
				}
				// The mission counter advances only while a target exists and is unmet; the reward
				// coins are added once, on the pickup that reaches it.
				if (PlayerPrefs.HasKey("MAmtCat") && PlayerPrefs.GetInt("MCurCat") < PlayerPrefs.GetInt("MAmtCat"))
				{
					PlayerPrefs.SetInt("MCurCat", PlayerPrefs.GetInt("MCurCat") + 1);
					if (PlayerPrefs.GetInt("MCurCat") >= PlayerPrefs.GetInt("MAmtCat"))
					{
						GameObject missionSign = (GameObject)Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)));
						((AchievementSign_Code)missionSign.GetComponent(typeof(AchievementSign_Code))).Tip.text = "DAILY MISSION COMPLETE!";
						PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardCat"));
					}
				}
			}
			if (!(Alrilio.Multiplier <= 100))
			{
				Alrilio.Multiplier = 100;
			}
			Vector3 localScale = Alrilio.MulBox.transform.localScale;
			localScale.x = 0.2f;
			Alrilio.MulBox.transform.localScale = localScale;
			Vector3 localScale2 = Alrilio.MulBox.transform.localScale;
			localScale2.y = 0.2f;
			Alrilio.MulBox.transform.localScale = localScale2;
			Destroy(gameObject);
		}
		else if ((coll.gameObject.tag == "Vehicle" || coll.gameObject.tag == "Punched") && (GHOST || AVOIDED))
		{
			// A vehicle or flung-object contact after a dodge, or any contact once ghosted, makes
			// the cat half transparent and slow rather than dodging again.
			Color color = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color;
			color.a = 0.5f;
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = color;
			Speed = -0.5f;
			GHOST = true;
		}
		else if (coll.gameObject.tag == "Vehicle" || coll.gameObject.tag == "Punched")
		{
			// First contact dodges one lane: at +LaneNum it steps left, at -LaneNum right,
			// elsewhere a random side; Update later pulls an out-of-range target back.
			AVOIDED = true;
			if (TargetX == LaneNum)
			{
				TargetX -= 1f;
			}
			else if (TargetX == -LaneNum)
			{
				TargetX += 1f;
			}
			else if (UnityEngine.Random.Range(0, 2) == 0)
			{
				TargetX += 1f;
			}
			else
			{
				TargetX -= 1f;
			}
		}
	}

	public virtual void Update()
	{
		if (PUNCHED)
		{
			// Punched flight moves +z at 20 units per second while growing and rising, and
			// destroys the cat at z 20.
			if (!(transform.position.z >= 20f))
			{
				Vector3 position = transform.position;
				position.z = transform.position.z + 20f * Time.deltaTime;
				transform.position = position;
				Vector3 localScale = transform.localScale;
				localScale.x = transform.localScale.x + 2f * Time.deltaTime;
				transform.localScale = localScale;
				Vector3 localScale2 = transform.localScale;
				localScale2.y = transform.localScale.y + 2f * Time.deltaTime;
				transform.localScale = localScale2;
				Vector3 position2 = transform.position;
				position2.y = transform.position.y + 4f * Time.deltaTime;
				transform.position = position2;
			}
			else
			{
				Destroy(gameObject);
			}
		}
		else if (!(transform.position.z <= -20f))
		{
			// Only the first boundary within 3 units of z refreshes LaneNum; away from boundaries
			// it keeps its last value.
			if (Game.LanesPos.length > 0)
			{
				int laneIndex = 0;
				while (laneIndex < Game.LanesPos.length)
				{
					float lanePos = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Game.LanesPos[laneIndex]);
					if (!(Mathf.Abs(transform.position.z - lanePos) >= 3f))
					{
						if (!(transform.position.z >= lanePos))
						{
							LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[laneIndex]);
						}
						else
						{
							LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[laneIndex + 1]);
						}
						// An out-of-range TargetX steps back one unit per frame: with LaneNum 1, a
						// target of 2 becomes 1.
						if (!(TargetX <= LaneNum) || !(TargetX >= -LaneNum))
						{
							if (!(TargetX >= LaneNum))
							{
								TargetX += 1f;
							}
							else if (!(TargetX <= -LaneNum))
							{
								TargetX -= 1f;
							}
							else if (UnityEngine.Random.Range(0, 2) == 0)
							{
								TargetX += 1f;
							}
							else
							{
								TargetX -= 1f;
							}
						}
						break;
					}
					laneIndex++;
				}
			}
			Vector3 position = transform.position;
			position.z = transform.position.z - Speed * Time.deltaTime;
			transform.position = position;
			if (transform.position.x != TargetX)
			{
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(TargetX, transform.position.y, transform.position.z), 5f * Time.deltaTime);
			}
		}
	}
}
