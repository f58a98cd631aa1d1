/*
 * Runs a car or food unit that drives along z, stops at a Junction near the end of the timer, and
 * resolves trigger contacts with the player and other units. Start picks its art and speed from
 * SpritePath and the saved Stage. Update moves it according to the STATE in the shared Unit_Code.
 * OnTriggerEnter changes that state or flags DEAD. Spawn, Explode and Death create the effects,
 * and Death always destroys the object. Alrilio and Game are looked up by object name at start.
 */
using System;
using UnityEngine;

[Serializable]
public class Car_Code : MonoBehaviour
{
	public GameObject Junction;
	
	public Alrilio_Code Alrilio;
	
	public Game_Code Game;
	
	public float Dmg;
	
	public float SpeedDeduction;
	
	public float SpeedReduction;
	
	public GameObject SpawnEFF;
	
	public int SpawnAmt;
	
	public GameObject DecoEFF;
	
	public float DecoCD;
	
	public bool WARNED;
	
	public GameObject ExplosionEFF;
	
	public GameObject BoomEFF;
	
	public Animator Ani;
	
	public string SpritePath;
	
	public int MaxSprite;
	
	public Unit_Code Code;
	
	public  virtual void Start()
	{
		GameObject found = GameObject.Find("Alrilio");
		Alrilio = (Alrilio_Code) found.GetComponent(typeof(Alrilio_Code));
		found = GameObject.Find("TheEye");
		Game = (Game_Code) found.GetComponent(typeof(Game_Code));
		// An empty SpritePath skips all setup; values other than Car or Food are left unchanged,
		// and no animation is played here.
		if (SpritePath != string.Empty)
		{
			int variantLimit;
			int stage;
			int variant;
			if (SpritePath == "Car")
			{
				variantLimit = default(int);
				stage = PlayerPrefs.GetInt("Stage");
				// Integer Range excludes its upper bound, so before stage 13 variant is 1 or 2,
				// and from stage 13 on it can also be 3.
				if (stage < 13)
				{
					variantLimit = 3;
				}
				else
				{
					variantLimit = 4;
				}
				variant = UnityEngine.Random.Range(1, variantLimit);
				// Positive speed plays the S animation and negative speed plays N; because Update
				// subtracts Speed from z, S units move toward -z and N units toward +z. Exactly
				// zero picks a side at random.
				float speed = UnityEngine.Random.Range(-6f, 6f);
				if (!(speed <= 0))
				{
					SpritePath = variant.ToString() + "S";
					Ani.Play(SpritePath);
				}
				else if (!(speed >= 0))
				{
					SpritePath = variant.ToString() + "N";
					Ani.Play(SpritePath);
				}
				else if (UnityEngine.Random.Range(0, 2) == 0)
				{
					SpritePath = variant.ToString() + "S";
					Ani.Play(SpritePath);
				}
				else
				{
					SpritePath = variant.ToString() + "N";
					Ani.Play(SpritePath);
				}
				Code.Speed = speed;
			}
			else if (SpritePath == "Food")
			{
				stage = PlayerPrefs.GetInt("Stage");
				// Before stage 14, Range(1, 2) can only return 1, so food is always IceCream;
				// after that it is IceCream or HotDog, moving at speed 1 to 3.
				if (stage < 14)
				{
					variantLimit = 2;
				}
				else
				{
					variantLimit = 3;
				}
				variant = UnityEngine.Random.Range(1, variantLimit);
				Code.Speed = UnityEngine.Random.Range(1f, 3f);
				if (variant == 1)
				{
					SpritePath = "IceCream";
					MaxSprite = 5;
				}
				else
				{
					SpritePath = "HotDog";
					MaxSprite = 2;
				}
				Ani.Play(SpritePath);
			}
		}
		// Clearing Junction makes Update look it up by name once the timer runs low.
		Junction = null;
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
					// At Sucker level 4 the car keeps its collider and is tagged Punched. Another
					// car of this kind with greater z that touches it then flags it DEAD and
					// destroys itself. At other levels the collider is removed, and the car flies
					// off without further contacts.
					if (PlayerPrefs.GetInt("Sucker") == 4)
					{
						Code.STATE = "Suckered";
						this.gameObject.tag = "Punched";
					}
					else
					{
						Code.STATE = "Punched";
						this.gameObject.tag = "Untagged";
						UnityEngine.Object.Destroy(this.collider);
					}
					Ani.Play(SpritePath + "S");
					Explode();
					Alrilio.Suckered(this.gameObject.name);
				}
				else if (!(Alrilio.VodkaCD <= 0))
				{
					Ani.Play(SpritePath + "S");
					Code.STATE = "Punched";
					this.gameObject.tag = "Untagged";
					UnityEngine.Object.Destroy(this.collider);
					Explode();
					Alrilio.Vodkad(this.gameObject.name);
				}
				else
				{
					// On an x distance inside GrazeDist, the player is hit and Spawn scatters
					// items before Death; otherwise Grazed(1000) is called and the car drives on.
					distance = UnityEngine.Mathf.Abs(coll.gameObject.transform.position.x - this.transform.position.x);
					if (!(distance >= Alrilio.GrazeDist))
					{
						Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
						Spawn();
					}
					else
					{
						Alrilio.Grazed(1000);
					}
				}
			}
			else if (!(this.transform.position.z <= coll.transform.position.z))
			{
				// When both objects run this check, only the one with the greater z acts, so a car
				// with equal z does nothing.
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
						// A Downing ManCover becomes Down, while any other state flags it DEAD;
						// this car is destroyed in both cases.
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
						// Drunk and police cars are only flagged AVOID, and this car keeps
						// driving.
						unit.AVOID = true;
					}
				}
			}
		}
	}
	
	public virtual void Update()
	{
		// Destroy is deferred to the end of the frame, so the state handling below still runs once
		// after Death.
		if (Code.DEAD)
		{
			Death();
		}
		float driveZ;
		Vector3 drivePos;
		float stopZ;
		Vector3 stopPos;
		float flyZ;
		Vector3 flyPos;
		float growX;
		Vector3 growScaleX;
		float growY;
		Vector3 growScaleY;
		float riseY;
		Vector3 risePos;
		float suckZ;
		Vector3 suckPos;
		if (Code.STATE == "Drive")
		{
			// Driving continues only while z is above -20, moving z by −Speed per second.
			if (!(this.transform.position.z <= -20))
			{
				driveZ = this.transform.position.z - (Code.Speed * UnityEngine.Time.deltaTime);
				drivePos = this.transform.position;
				drivePos.z = driveZ;
				this.transform.position = drivePos;
				// Junction handling starts when TimeLeft drops below 1. A car first seen below
				// Junction z − 2 becomes WARNED, and when it later crosses that line it is snapped
				// onto it and set to Stop. Example: with the junction at z 10, a car at 5 with
				// Speed -4 is warned, and on passing 8 it is placed at exactly 8. No branch moves
				// a Stop car.
				if (!(Game.TimeLeft >= 1))
				{
					// Find gives null while no Junction object exists, so the lookup repeats each
					// frame; the frame that finds it does no line check.
					if (Junction == null)
					{
						Junction = GameObject.Find("Junction");
					}
					else if (WARNED)
					{
						if (!(Junction.transform.position.z - 2 >= this.transform.position.z))
						{
							Code.STATE = "Stop";
							stopZ = Junction.transform.position.z - 2;
							stopPos = this.transform.position;
							stopPos.z = stopZ;
							this.transform.position = stopPos;
						}
					}
					else if (!(Junction.transform.position.z - 2 <= this.transform.position.z))
					{
						WARNED = true;
					}
				}
			}
		}
		else if (Code.STATE == "Punched")
		{
			// A Punched unit flies toward +z at 20 per second, growing 2 and rising 4 per second.
			// From z 0 it reaches 20 after 1 s, is 2 units larger and 4 higher, and is then
			// destroyed.
			if (!(this.transform.position.z >= 20))
			{
				flyZ = this.transform.position.z + (20 * UnityEngine.Time.deltaTime);
				flyPos = this.transform.position;
				flyPos.z = flyZ;
				this.transform.position = flyPos;
				growX = this.transform.localScale.x + (2 * UnityEngine.Time.deltaTime);
				growScaleX = this.transform.localScale;
				growScaleX.x = growX;
				this.transform.localScale = growScaleX;
				growY = this.transform.localScale.y + (2 * UnityEngine.Time.deltaTime);
				growScaleY = this.transform.localScale;
				growScaleY.y = growY;
				this.transform.localScale = growScaleY;
				riseY = this.transform.position.y + (4 * UnityEngine.Time.deltaTime);
				risePos = this.transform.position;
				risePos.y = riseY;
				this.transform.position = risePos;
			}
			else
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
		else if (Code.STATE == "Suckered")
		{
			// A Suckered unit only slides toward +z, keeping its size and collider until it passes
			// z 20.
			if (!(this.transform.position.z >= 20))
			{
				suckZ = this.transform.position.z + (20 * UnityEngine.Time.deltaTime);
				suckPos = this.transform.position;
				suckPos.z = suckZ;
				this.transform.position = suckPos;
			}
			else
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// With no SpawnEFF, only Death runs. Each of the SpawnAmt items copies this SpritePath and
	/// starts up to one unit away in x and y. Its velocity of 20 to 29 points along +z, tilted by
	/// -5 to 4 degrees toward x. Its spin is -1000 to 900 in steps of 100.
	/// </summary>
	public virtual void Spawn()
	{
		GameObject item;
		int i;
		if (SpawnEFF != null)
		{
			for (i = 0; i < SpawnAmt; i += 1)
			{
				item = (GameObject) UnityEngine.Object.Instantiate(SpawnEFF, this.transform.position, SpawnEFF.transform.rotation);
				((Food_Code) item.GetComponent(typeof(Food_Code))).SpritePath = SpritePath;
				item.transform.position = item.transform.position + (Vector3) UnityEngine.Random.insideUnitCircle;
				Vector3 direction = Quaternion.AngleAxis(UnityEngine.Random.Range(-5, 5), Vector3.forward) * Vector3.up;
				((Rigidbody) item.GetComponent(typeof(Rigidbody))).velocity = new Vector3(direction.x, 0, direction.y) * UnityEngine.Random.Range(20, 30);
				((Food_Code) item.GetComponent(typeof(Food_Code))).SpinAmt = UnityEngine.Random.Range(-10, 10) * 100;
			}
		}
		Death();
	}
	
	public virtual void Explode()
	{
		GameObject explosion;
		float raisedY;
		Vector3 position;
		explosion = (GameObject) UnityEngine.Object.Instantiate(ExplosionEFF, this.transform.position, this.transform.rotation);
		// Variants 1 and 2 play Green or Blue in either direction, 3S plays Pink and 3N plays Bus,
		// and food plays its own name; any other SpritePath gets no named animation.
		if (SpritePath == "1S" || SpritePath == "1N")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("Green");
		}
		else if (SpritePath == "2S" || SpritePath == "2N")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("Blue");
		}
		else if (SpritePath == "3S")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("Pink");
		}
		else if (SpritePath == "3N")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("Bus");
		}
		else if (SpritePath == "IceCream")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("IceCream");
		}
		else if (SpritePath == "HotDog")
		{
			((Animator) explosion.GetComponent(typeof(Animator))).Play("HotDog");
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
		// The boom gets a random z rotation from 0 to 359 degrees; Explode then adds the coloured
		// effect before the object is destroyed.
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
