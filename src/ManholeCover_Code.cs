using System;
using UnityEngine;

[Serializable]
public class ManholeCover_Code : MonoBehaviour
{
	public Alrilio_Code Alrilio;

	public GameObject Hole;

	public Sprite Smashed_spr;

	public float Dmg;

	public float SpeedDeduction;

	public float SpeedReduction;

	public GameObject BoomEFF;

	public Unit_Code Code;

	public virtual void OnTriggerEnter(Collider coll)
	{
		if (!(Alrilio.STATE == "Stand"))
		{
			return;
		}
		if (Code.STATE == "Stand")
		{
			if (((Component)coll).gameObject.tag == "Player")
			{
				if (!(Alrilio.SuckerCD <= 0f))
				{
					if (PlayerPrefs.GetInt("Sucker") == 4)
					{
						Code.STATE = "Suckered";
						((Component)this).gameObject.tag = "Punched";
						((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
					}
					else
					{
						Code.STATE = "Punched";
						((Component)this).gameObject.tag = "Untagged";
						Destroy((UnityEngine.Object)((Component)this).collider);
						((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
					}
					((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					Alrilio.Suckered("ManholeCover");
				}
				else if (!(Alrilio.VodkaCD <= 0f))
				{
					Code.STATE = "Punched";
					((Component)this).gameObject.tag = "Untagged";
					Destroy((UnityEngine.Object)((Component)this).collider);
					((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
					Alrilio.Vodkad("ManholeCover");
				}
				else
				{
					float distance = Mathf.Abs(((Component)coll).gameObject.transform.position.x - ((Component)this).transform.position.x);
					if (!(distance >= Alrilio.GrazeDist))
					{
						Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
						Hit("Up");
					}
					else
					{
						Alrilio.Grazed(1000f);
					}
				}
			}
			else
			{
				if ((((Component)this).transform.position.z <= ((Component)coll).transform.position.z))
				{
					return;
				}
				Unit_Code unit = (Unit_Code)((Component)coll).GetComponent(typeof(Unit_Code));
				if (!((UnityEngine.Object)(object)unit == (UnityEngine.Object)null) && ((Component)coll).gameObject.tag == "Vehicle")
				{
					if (((Component)unit).gameObject.tag == "Punched")
					{
						Hit("Up");
						unit.DEAD = true;
					}
					else if (unit.Type == "Car" || unit.Type == "RoadBlock")
					{
						unit.DEAD = true;
						Hit("Up");
					}
					else if (unit.Type == "ManCover")
					{
						if (unit.STATE == "Uping")
						{
							unit.DEAD = true;
							Hit("Up");
						}
						else
						{
							unit.STATE = "Down";
						}
					}
					else if (unit.Type == "DrunkCar" || unit.Type == "PoliceCar")
					{
						unit.AVOID = true;
					}
				}
			}
		}
		else
		{
			if ((!(Code.STATE == "Downing") && !(Code.STATE == "Uping")))
			{
				return;
			}
			if (((Component)coll).gameObject.tag == "Player")
			{
				if (!(Alrilio.SuckerCD <= 0f))
				{
					if (PlayerPrefs.GetInt("Sucker") == 4)
					{
						Code.STATE = "Suckered";
						((Component)this).gameObject.tag = "Punched";
					}
					else
					{
						Code.STATE = "Punched";
						((Component)this).gameObject.tag = "Untagged";
						Destroy((UnityEngine.Object)((Component)this).collider);
					}
					((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					Alrilio.Suckered("ManholeCover");
				}
				else if (!(Alrilio.VodkaCD <= 0f))
				{
					Code.STATE = "Punched";
					((Component)this).gameObject.tag = "Untagged";
					Destroy((UnityEngine.Object)((Component)this).collider);
					((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					Alrilio.Vodkad("ManholeCover");
				}
				else
				{
					float distance = Mathf.Abs(((Component)coll).gameObject.transform.position.x - ((Component)this).transform.position.x);
					if (!(distance >= Alrilio.GrazeDist))
					{
						Alrilio.Hit(Dmg * 2f, SpeedDeduction, SpeedReduction);
						Death();
					}
					else
					{
						Alrilio.Grazed(1000f);
					}
				}
			}
			else if ((((Component)this).transform.position.z > ((Component)coll).transform.position.z))
			{
				Unit_Code unit = (Unit_Code)((Component)coll).GetComponent(typeof(Unit_Code));
				if (!((UnityEngine.Object)(object)unit == (UnityEngine.Object)null))
				{
					if (((Component)unit).gameObject.tag == "Punched")
					{
						unit.DEAD = true;
						Death();
					}
					else if (unit.Type == "Car" || unit.Type == "RoadBlock")
					{
						unit.DEAD = true;
						Death();
					}
					else if (unit.Type == "DrunkCar" || unit.Type == "PoliceCar")
					{
						unit.AVOID = true;
					}
				}
			}
		}
	}

	public virtual void Hit(string Dir)
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			UnityEngine.Object[] clips = Resources.LoadAll("SFX/Hit");
			AudioSource.PlayClipAtPoint(clips[UnityEngine.Random.Range(0, clips.Length)] as AudioClip, ((Component)this).transform.position);
		}
		Code.STATE = Dir;
		((SpriteRenderer)((Component)this).gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
		Instantiate((UnityEngine.Object)BoomEFF, ((Component)this).transform.position, ((Component)this).transform.rotation);
		((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
	}

	public virtual void Update()
	{
		if (Code.DEAD)
		{
			Death();
		}
		if (Code.STATE == "Up")
		{
			Code.STATE = "Uping";
		}
		else if (Code.STATE == "Uping")
		{
			if (!(((Component)this).transform.position.z >= 20f))
			{
				Vector3 position = ((Component)this).transform.position;
				position.z = ((Component)this).transform.position.z + 30f * Time.deltaTime;
				((Component)this).transform.position = position;
			}
			else
			{
				Destroy((UnityEngine.Object)((Component)this).gameObject);
			}
		}
		else if (Code.STATE == "Down")
		{
			Hit("Downing");
		}
		else if (Code.STATE == "Downing")
		{
			if (!(((Component)this).transform.position.z <= -20f))
			{
				Vector3 position2 = ((Component)this).transform.position;
				position2.z = ((Component)this).transform.position.z - 10f * Time.deltaTime;
				((Component)this).transform.position = position2;
			}
		}
		else if (Code.STATE == "Punched")
		{
			if (!(((Component)this).transform.position.z >= 20f))
			{
				Vector3 position3 = ((Component)this).transform.position;
				position3.z = ((Component)this).transform.position.z + 20f * Time.deltaTime;
				((Component)this).transform.position = position3;
				Vector3 localScale = ((Component)this).transform.localScale;
				localScale.x = ((Component)this).transform.localScale.x + 2f * Time.deltaTime;
				((Component)this).transform.localScale = localScale;
				Vector3 localScale2 = ((Component)this).transform.localScale;
				localScale2.y = ((Component)this).transform.localScale.y + 2f * Time.deltaTime;
				((Component)this).transform.localScale = localScale2;
				Vector3 position4 = ((Component)this).transform.position;
				position4.y = ((Component)this).transform.position.y + 4f * Time.deltaTime;
				((Component)this).transform.position = position4;
			}
			else
			{
				Destroy((UnityEngine.Object)((Component)this).gameObject);
			}
		}
		else
		{
			if (!(Code.STATE == "Suckered"))
			{
				return;
			}
			if (!(((Component)this).transform.position.z >= 20f))
			{
				Vector3 position5 = ((Component)this).transform.position;
				position5.z = ((Component)this).transform.position.z + 20f * Time.deltaTime;
				((Component)this).transform.position = position5;
			}
			else
			{
				Destroy((UnityEngine.Object)((Component)this).gameObject);
			}
		}
	}

	public virtual void Death()
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			UnityEngine.Object[] clips = Resources.LoadAll("SFX/Explode");
			AudioSource.PlayClipAtPoint(clips[UnityEngine.Random.Range(0, clips.Length)] as AudioClip, ((Component)this).transform.position);
		}
		GameObject boom = (GameObject)Instantiate((UnityEngine.Object)BoomEFF, ((Component)this).transform.position, ((Component)this).transform.rotation);
		int angle = UnityEngine.Random.Range(0, 360);
		Quaternion rotation = boom.transform.rotation;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.z = angle;
		rotation.eulerAngles = eulerAngles;
		boom.transform.rotation = rotation;
		Destroy((UnityEngine.Object)((Component)this).gameObject);
	}
}
