/*
 * Handles a manhole cover whose state lives in the string STATE of its Unit_Code. OnTriggerEnter
 * acts only while the player stands: a resting cover reacts to the player (sucker, vodka, hit or
 * graze) and to vehicles at lower z, and a moving one (Downing or Uping) does the same with
 * harsher results. Hit and Death are the shared outcomes; Update advances the Up, Uping, Down,
 * Downing, Punched and Suckered states.
 */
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
			if (coll.gameObject.tag == "Player")
			{
				if (!(Alrilio.SuckerCD <= 0f))
				{
					// With Sucker at 4 the cover keeps its collider and is tagged Punched, so
					// other units treat it as a flung object; otherwise it loses tag and collider.
					// Both paths set the hole's OpenCD.
					if (PlayerPrefs.GetInt("Sucker") == 4)
					{
						Code.STATE = "Suckered";
						gameObject.tag = "Punched";
						((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
					}
					else
					{
						Code.STATE = "Punched";
						gameObject.tag = "Untagged";
						Destroy(collider);
						((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
					}
					((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					Alrilio.Suckered("ManholeCover");
				}
				else if (!(Alrilio.VodkaCD <= 0f))
				{
					Code.STATE = "Punched";
					gameObject.tag = "Untagged";
					Destroy(collider);
					((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
					Alrilio.Vodkad("ManholeCover");
				}
				else
				{
					// Only the x gap matters: under GrazeDist the player takes damage and the
					// cover is launched; otherwise it counts as a graze.
					float distance = Mathf.Abs(coll.gameObject.transform.position.x - transform.position.x);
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
				// Units at the same or greater z than the cover are ignored.
				if (transform.position.z <= coll.transform.position.z)
				{
					return;
				}
				Unit_Code unit = (Unit_Code)coll.GetComponent(typeof(Unit_Code));
				if (unit != null && coll.gameObject.tag == "Vehicle")
				{
					if (unit.gameObject.tag == "Punched")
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
						// Two covers: a launched one is destroyed and launches this one, while a
						// resting one is pushed into the Down state.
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
			// A smashed cover in Up, Down, Punched or Suckered no longer reacts.
			if (!(Code.STATE == "Downing") && !(Code.STATE == "Uping"))
			{
				return;
			}
			if (coll.gameObject.tag == "Player")
			{
				if (!(Alrilio.SuckerCD <= 0f))
				{
					if (PlayerPrefs.GetInt("Sucker") == 4)
					{
						Code.STATE = "Suckered";
						gameObject.tag = "Punched";
					}
					else
					{
						Code.STATE = "Punched";
						gameObject.tag = "Untagged";
						Destroy(collider);
					}
					((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					Alrilio.Suckered("ManholeCover");
				}
				else if (!(Alrilio.VodkaCD <= 0f))
				{
					Code.STATE = "Punched";
					gameObject.tag = "Untagged";
					Destroy(collider);
					((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
					Alrilio.Vodkad("ManholeCover");
				}
				else
				{
					float distance = Mathf.Abs(coll.gameObject.transform.position.x - transform.position.x);
					if (!(distance >= Alrilio.GrazeDist))
					{
						// A moving cover deals double damage and explodes instead of being
						// launched.
						Alrilio.Hit(Dmg * 2f, SpeedDeduction, SpeedReduction);
						Death();
					}
					else
					{
						Alrilio.Grazed(1000f);
					}
				}
			}
			else if (transform.position.z > coll.transform.position.z)
			{
				Unit_Code unit = (Unit_Code)coll.GetComponent(typeof(Unit_Code));
				if (unit != null)
				{
					if (unit.gameObject.tag == "Punched")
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

	/// <summary>
	/// Dir becomes the new state, so Hit("Up") and Hit("Downing") pick what Update does next; every
	/// call also smashes the sprite and opens the hole.
	/// </summary>
	public virtual void Hit(string Dir)
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			UnityEngine.Object[] clips = Resources.LoadAll("SFX/Hit");
			AudioSource.PlayClipAtPoint(clips[UnityEngine.Random.Range(0, clips.Length)] as AudioClip, transform.position);
		}
		Code.STATE = Dir;
		((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Smashed_spr;
		Instantiate(BoomEFF, transform.position, transform.rotation);
		((Manhole_Code)Hole.GetComponent(typeof(Manhole_Code))).OpenCD = 0.1f;
	}

	public virtual void Update()
	{
		// Death destroys the object only at the end of the frame, so the state branches below
		// still run this frame.
		if (Code.DEAD)
		{
			Death();
		}
		// Up lasts one frame before Uping moves the cover +z at 30 units per second until z 20
		// destroys it.
		if (Code.STATE == "Up")
		{
			Code.STATE = "Uping";
		}
		else if (Code.STATE == "Uping")
		{
			if (!(transform.position.z >= 20f))
			{
				Vector3 position = transform.position;
				position.z = transform.position.z + 30f * Time.deltaTime;
				transform.position = position;
			}
			else
			{
				Destroy(gameObject);
			}
		}
		else if (Code.STATE == "Down")
		{
			// Down is turned into Downing through Hit, so the pushed cover also plays the hit
			// effects; it slides -z at 10 units per second and stops, not destroyed, at -20.
			Hit("Downing");
		}
		else if (Code.STATE == "Downing")
		{
			if (!(transform.position.z <= -20f))
			{
				Vector3 position2 = transform.position;
				position2.z = transform.position.z - 10f * Time.deltaTime;
				transform.position = position2;
			}
		}
		else if (Code.STATE == "Punched")
		{
			if (!(transform.position.z >= 20f))
			{
				Vector3 position3 = transform.position;
				position3.z = transform.position.z + 20f * Time.deltaTime;
				transform.position = position3;
				Vector3 localScale = transform.localScale;
				localScale.x = transform.localScale.x + 2f * Time.deltaTime;
				transform.localScale = localScale;
				Vector3 localScale2 = transform.localScale;
				localScale2.y = transform.localScale.y + 2f * Time.deltaTime;
				transform.localScale = localScale2;
				Vector3 position4 = transform.position;
				position4.y = transform.position.y + 4f * Time.deltaTime;
				transform.position = position4;
			}
			else
			{
				Destroy(gameObject);
			}
		}
		else
		{
			// A Suckered cover flies +z like a punched one but without growing or rising.
			if (!(Code.STATE == "Suckered"))
			{
				return;
			}
			if (!(transform.position.z >= 20f))
			{
				Vector3 position5 = transform.position;
				position5.z = transform.position.z + 20f * Time.deltaTime;
				transform.position = position5;
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}

	public virtual void Death()
	{
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			UnityEngine.Object[] clips = Resources.LoadAll("SFX/Explode");
			AudioSource.PlayClipAtPoint(clips[UnityEngine.Random.Range(0, clips.Length)] as AudioClip, transform.position);
		}
		GameObject boom = (GameObject)Instantiate(BoomEFF, transform.position, transform.rotation);
		// Each explosion effect gets a random z-axis spin.
		int angle = UnityEngine.Random.Range(0, 360);
		Quaternion rotation = boom.transform.rotation;
		Vector3 eulerAngles = rotation.eulerAngles;
		eulerAngles.z = angle;
		rotation.eulerAngles = eulerAngles;
		boom.transform.rotation = rotation;
		Destroy(gameObject);
	}
}
