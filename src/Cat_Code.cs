using System;
using UnityEngine;

[Serializable]
public class Cat_Code : MonoBehaviour
{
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
		Vector3 position = base.transform.position;
		position.y = -0.7f;
		base.transform.position = position;
		GameObject alrilioObject = GameObject.Find("Alrilio");
		Alrilio = (Alrilio_Code)alrilioObject.GetComponent(typeof(Alrilio_Code));
		Game = (Game_Code)((Component)Camera.main).GetComponent(typeof(Game_Code));
		TargetX = base.transform.position.x;
		Speed = UnityEngine.Random.Range(-2f, -1f);
		if ((int)Game.LanesPos.length > 0)
		{
			for (int laneIndex = 0; laneIndex < (int)Game.LanesPos.length; laneIndex++)
			{
				float lanePos = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Game.LanesPos[laneIndex]);
				if (!((base.transform.position.z >= lanePos)))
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
		if ((!(Alrilio.STATE == "Stand")))
		{
			return;
		}
		if (((Component)coll).gameObject.tag == "Player")
		{
			if ((!PUNCHED && !(Alrilio.SuckerCD <= 0f)))
			{
				PUNCHED = true;
				((Component)this).gameObject.tag = "Untagged";
				Ani.Play("CatS");
				Destroy((UnityEngine.Object)((Component)this).collider);
				if (PlayerPrefs.GetInt("Sound") == 1)
				{
					AudioSource.PlayClipAtPoint(DeadSFX, ((Component)this).transform.position);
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
				AudioSource.PlayClipAtPoint(GetSFX, ((Component)this).transform.position);
			}
			Alrilio.Ani.Play("Cat");
			if (GHOST)
			{
				Alrilio.Multiplier++;
			}
			else
			{
				Alrilio.Multiplier += 5;
				if (PlayerPrefs.GetInt("ACat") < 50)
				{
					PlayerPrefs.SetInt("ACat", PlayerPrefs.GetInt("ACat") + 1);
					if (PlayerPrefs.GetInt("ACat") >= 50)
					{
						GameObject achievementSign = (GameObject)Instantiate((UnityEngine.Object)((GameObject)Resources.Load("System/AchievementSign", typeof(GameObject))));
						((AchievementSign_Code)achievementSign.GetComponent(typeof(AchievementSign_Code))).Tip.text = "CAT WHISPERER";
						UnityEngine.Object[] icons = Resources.LoadAll("AchievementIcons");
						((AchievementSign_Code)achievementSign.GetComponent(typeof(AchievementSign_Code))).Icon.sprite = icons[9] as Sprite;
					}
				}
				if (PlayerPrefs.HasKey("MAmtCat") && PlayerPrefs.GetInt("MCurCat") < PlayerPrefs.GetInt("MAmtCat"))
				{
					PlayerPrefs.SetInt("MCurCat", PlayerPrefs.GetInt("MCurCat") + 1);
					if (PlayerPrefs.GetInt("MCurCat") >= PlayerPrefs.GetInt("MAmtCat"))
					{
						GameObject missionSign = (GameObject)Instantiate((UnityEngine.Object)((GameObject)Resources.Load("System/AchievementSign", typeof(GameObject))));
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
			Destroy((UnityEngine.Object)((Component)this).gameObject);
		}
		else if ((((Component)coll).gameObject.tag == "Vehicle" || ((Component)coll).gameObject.tag == "Punched") && (GHOST || AVOIDED))
		{
			Color color = ((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).color;
			color.a = 0.5f;
			((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).color = color;
			Speed = -0.5f;
			GHOST = true;
		}
		else if (((Component)coll).gameObject.tag == "Vehicle" || ((Component)coll).gameObject.tag == "Punched")
		{
			AVOIDED = true;
			if (TargetX == (float)LaneNum)
			{
				TargetX -= 1f;
			}
			else if (TargetX == (float)(-LaneNum))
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
			if (!(base.transform.position.z >= 20f))
			{
				Vector3 position = base.transform.position;
				position.z = base.transform.position.z + 20f * Time.deltaTime;
				base.transform.position = position;
				Vector3 localScale = base.transform.localScale;
				localScale.x = base.transform.localScale.x + 2f * Time.deltaTime;
				base.transform.localScale = localScale;
				Vector3 localScale2 = base.transform.localScale;
				localScale2.y = base.transform.localScale.y + 2f * Time.deltaTime;
				base.transform.localScale = localScale2;
				Vector3 position2 = base.transform.position;
				position2.y = base.transform.position.y + 4f * Time.deltaTime;
				base.transform.position = position2;
			}
			else
			{
				Destroy((UnityEngine.Object)((Component)this).gameObject);
			}
		}
		else if (!(base.transform.position.z <= -20f))
		{
			if ((int)Game.LanesPos.length > 0)
			{
				int laneIndex = 0;
				while (laneIndex < (int)Game.LanesPos.length)
				{
					float lanePos = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Game.LanesPos[laneIndex]);
					if (!(Mathf.Abs(base.transform.position.z - lanePos) >= 3f))
					{
						if ((!((base.transform.position.z >= lanePos))))
						{
							LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[laneIndex]);
						}
						else
						{
							LaneNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[laneIndex + 1]);
						}
						if ((!(TargetX <= (float)LaneNum) || !(TargetX >= (float)(-LaneNum))))
						{
							if (!(TargetX >= (float)LaneNum))
							{
								TargetX += 1f;
							}
							else if (!(TargetX <= (float)(-LaneNum)))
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
			Vector3 position = base.transform.position;
			position.z = base.transform.position.z - Speed * Time.deltaTime;
			base.transform.position = position;
			if ((!((double)base.transform.position.x == (double)TargetX)))
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, new Vector3(TargetX, base.transform.position.y, base.transform.position.z), 5f * Time.deltaTime);
			}
		}
	}
}
