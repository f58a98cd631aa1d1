/*
 * Moves a car sideways along x once the game's TimeLeft is zero, with the sign of Dir choosing the
 * E or W animation. It also resolves trigger contacts with the player and other units. The shared
 * Unit_Code holds STATE and DEAD, which Update reads each frame. Touching the player during
 * SuckerCD or VodkaCD sends the car flying as Punched. Otherwise a close pass hits the player and
 * destroys the car.
 */
using System;
using UnityEngine;

[Serializable]
public class CarJ_Code : MonoBehaviour
{
	public float Dir;
	
	public float Speed;
	
	public Alrilio_Code Alrilio;
	
	public Game_Code Game;
	
	public float Dmg;
	
	public float SpeedDeduction;
	
	public float SpeedReduction;
	
	public int PUNCHED;
	
	public Animator Ani;
	
	public string SpritePath;
	
	public int MaxSprite;
	
	public GameObject BoomEFF;
	
	public GameObject ExplosionEFF;
	
	public Unit_Code Code;
	
	public  virtual void Start()
	{
		GameObject found;
		int variant;
		Vector3 position = this.transform.position;
		position.y = -1;
		this.transform.position = position;
		found = GameObject.Find("Alrilio");
		Alrilio = (Alrilio_Code) found.GetComponent(typeof(Alrilio_Code));
		found = GameObject.Find("TheEye");
		Game = (Game_Code) found.GetComponent(typeof(Game_Code));
		// Integer Range excludes its upper bound, so variant is 1 or 2; if Dir is zero, neither
		// branch runs and SpritePath keeps its inspector value.
		variant = UnityEngine.Random.Range(1, 3);
		if (!(Dir <= 0))
		{
			SpritePath = variant.ToString() + "E";
			Ani.Play(SpritePath);
		}
		else if (!(Dir >= 0))
		{
			SpritePath = variant.ToString() + "W";
			Ani.Play(SpritePath);
		}
	}
	
	public virtual void OnTriggerEnter(Collider coll)
	{
		if (Alrilio.STATE == "Stand")
		{
			float distance;
			Unit_Code unit;
			if (coll.gameObject.tag == "Player")
			{
				if (!(Alrilio.SuckerCD <= 0))
				{
					Code.STATE = "Punched";
					Ani.Play(SpritePath + "S");
					this.gameObject.tag = "Untagged";
					// Removing the collider stops any further trigger contacts while the car flies
					// away.
					UnityEngine.Object.Destroy(this.collider);
					Alrilio.Suckered("CarJ");
				}
				else if (!(Alrilio.VodkaCD <= 0))
				{
					Code.STATE = "Punched";
					Ani.Play(SpritePath + "S");
					this.gameObject.tag = "Untagged";
					UnityEngine.Object.Destroy(this.collider);
					Alrilio.Vodkad("CarJ");
				}
				else
				{
					distance = UnityEngine.Mathf.Abs(coll.gameObject.transform.position.x - this.transform.position.x);
					// Graze is judged on x distance alone: with GrazeDist 1, a car 0.5 away hits
					// the player, while one 1.2 away only calls Grazed.
					if (!(distance >= Alrilio.GrazeDist))
					{
						Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
						Death();
					}
					else
					{
						Alrilio.Grazed(1000);
					}
				}
			}
			else if (!(this.transform.position.z <= coll.transform.position.z))
			{
				// When both objects run this check, only the one with the greater z acts; at equal
				// z this car does nothing.
				unit = (Unit_Code) coll.GetComponent(typeof(Unit_Code));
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
					else if (unit.Type == "ManCover")
					{
						// A ManCover that is Downing survives as Down, while any other state flags
						// it DEAD; this car dies either way.
						if (unit.STATE == "Downing")
						{
							unit.STATE = "Down";
						}
						else
						{
							unit.DEAD = true;
						}
						Death();
					}
					else if (unit.Type == "DrunkCar" || unit.Type == "PoliceCar")
					{
						// Drunk and police cars are only flagged to avoid, and this car survives
						// the contact.
						unit.AVOID = true;
					}
				}
			}
		}
	}
	
	public virtual void Update()
	{
		// Destroy is deferred to the end of the frame, so the rest of Update still runs after
		// Death.
		if (Code.DEAD)
		{
			Death();
		}
		float driveX;
		Vector3 drivePos;
		float flyZ;
		Vector3 flyPos;
		float growX;
		Vector3 growScaleX;
		float growY;
		Vector3 growScaleY;
		float riseY;
		Vector3 risePos;
		if (Code.STATE == "Drive")
		{
			// Movement needs z above -20 and TimeLeft exactly zero, and it changes x by Speed ×
			// Dir per second.
			if (!(this.transform.position.z <= -20))
			{
				if (Game.TimeLeft == 0)
				{
					driveX = this.transform.position.x + (Code.Speed * Dir * UnityEngine.Time.deltaTime);
					drivePos = this.transform.position;
					drivePos.x = driveX;
					this.transform.position = drivePos;
				}
			}
		}
		else if (Code.STATE == "Punched")
		{
			// A Punched car flies toward +z at 20 per second while growing 3 and rising 2 per
			// second. From z 0 it reaches 20 after 1 s, is 3 units larger, and is then destroyed.
			if (!(this.transform.position.z >= 20))
			{
				flyZ = this.transform.position.z + (20 * UnityEngine.Time.deltaTime);
				flyPos = this.transform.position;
				flyPos.z = flyZ;
				this.transform.position = flyPos;
				growX = this.transform.localScale.x + (3 * UnityEngine.Time.deltaTime);
				growScaleX = this.transform.localScale;
				growScaleX.x = growX;
				this.transform.localScale = growScaleX;
				growY = this.transform.localScale.y + (3 * UnityEngine.Time.deltaTime);
				growScaleY = this.transform.localScale;
				growScaleY.y = growY;
				this.transform.localScale = growScaleY;
				riseY = this.transform.position.y + (2 * UnityEngine.Time.deltaTime);
				risePos = this.transform.position;
				risePos.y = riseY;
				this.transform.position = risePos;
			}
			else
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
	
	public virtual void Explode()
	{
		GameObject explosion;
		float raisedY;
		Vector3 position;
		explosion = (GameObject) UnityEngine.Object.Instantiate(ExplosionEFF, this.transform.position, this.transform.rotation);
		// Variant 1 plays Green and variant 2 plays Blue; the effect is lifted one unit and
		// removed after half a second.
		if (SpritePath == "1E" || SpritePath == "1W")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("Green");
		}
		else if (SpritePath == "2E" || SpritePath == "2W")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("Blue");
		}
		raisedY = explosion.transform.position.y + 1;
		position = explosion.transform.position;
		position.y = raisedY;
		explosion.transform.position = position;
		UnityEngine.Object.Destroy(explosion, .5f);
	}
	
	public virtual void Death()
	{
		GameObject boom;
		int angle;
		Quaternion rotation;
		// The boom effect gets a random whole-degree z rotation from 0 to 359 before Explode adds
		// the coloured effect.
		boom = (GameObject) UnityEngine.Object.Instantiate(BoomEFF, this.transform.position, this.transform.rotation);
		angle = UnityEngine.Random.Range(0, 360);
		rotation = boom.transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.z = angle;
		rotation.eulerAngles = euler;
		boom.transform.rotation = rotation;
		Explode();
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
