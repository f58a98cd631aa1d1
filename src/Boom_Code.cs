/*
 * Sets up a ground-level explosion. It plays a random Explode sound when the Sound preference is 1
 * and destroys itself after one second. While BoomCD is still counting down, it hurts the player
 * or removes the vehicles and items it touches.
 */
using System;
using UnityEngine;

[Serializable]
public class Boom_Code : MonoBehaviour
{
	public bool BOOMER;
	
	public float BoomCD;
	
	public float Dmg;
	
	public float SpeedDeduction;
	
	public float SpeedReduction;
	
	public Alrilio_Code Alrilio;
	
	public  virtual void Start()
	{
		GameObject found;
		UnityEngine.Object[] clips;
		Vector3 position = this.transform.position;
		position.y = 0;
		this.transform.position = position;
		found = GameObject.Find("Alrilio");
		Alrilio = (Alrilio_Code) found.GetComponent(typeof(Alrilio_Code));
		if (PlayerPrefs.GetInt("Sound") == 1)
		{
			clips = UnityEngine.Resources.LoadAll("SFX/Explode");
			AudioSource.PlayClipAtPoint(clips[UnityEngine.Random.Range(0, clips.Length)] as AudioClip, this.transform.position);
		}
		UnityEngine.Object.Destroy(this.gameObject, 1);
	}
	
	public  virtual void OnTriggerEnter(Collider coll)
	{
		// Contact counts only while Alrilio's STATE is Stand, BOOMER is set and BoomCD is above
		// zero; the player is hit only when VodkaCD is exactly zero.
		if (Alrilio.STATE == "Stand" && BOOMER && !(BoomCD <= 0))
		{
			if (coll.gameObject.tag == "Player" && Alrilio.VodkaCD == 0)
			{
				Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
			}
			else if (coll.gameObject.tag == "Vehicle" || coll.gameObject.tag == "Item")
			{
				Unit_Code unit = (Unit_Code) coll.GetComponent(typeof(Unit_Code));
				// Objects with a Unit_Code are flagged DEAD rather than destroyed here; Vehicle or
				// Item objects without one are destroyed outright.
				if (unit != null)
				{
					unit.DEAD = true;
				}
				else
				{
					UnityEngine.Object.Destroy(coll.gameObject);
				}
			}
		}
	}
	
	public virtual void Update()
	{
		if (BOOMER && !(BoomCD <= 0))
		{
			BoomCD -= UnityEngine.Time.deltaTime;
			if (!(BoomCD >= 0))
			{
				BoomCD = 0;
			}
		}
	}
}
