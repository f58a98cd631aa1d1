/*
 * Runs a coin pickup through string states: Stand waits on the road, Street is pulled toward the
 * player, Taken flies into the player's CoinBox, Punched is knocked away. OnTriggerEnter chooses
 * between knocking and collecting, and Update moves the coin only while the player is in Stand or
 * Win.
 */
using System;
using UnityEngine;

[Serializable]
public class Coin_Code : MonoBehaviour
{
	public Alrilio_Code Code;

	public string STATE;

	public GameObject Alrilio;

	public AudioClip CoinSFX;

	public GameObject CoinBox;

	public GameObject CoinEFF;

	public Animator Ani;

	public virtual void Start()
	{
		Vector3 position = transform.position;
		position.y = -0.7f;
		transform.position = position;
		Alrilio = GameObject.Find("Alrilio");
		Code = (Alrilio_Code)Alrilio.GetComponent(typeof(Alrilio_Code));
	}

	public virtual void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "Player")
		{
			// A running SuckerCD knocks the coin away whatever its state; otherwise only Stand or
			// Street coins are collected.
			if (!(Code.SuckerCD <= 0f))
			{
				STATE = "Punched";
				gameObject.tag = "Untagged";
				Destroy(collider);
				Vector3 position = transform.position;
				position.y = transform.position.y + 1f;
				transform.position = position;
				Ani.Play("CoinS");
				Code.Suckered("Coin");
			}
			else if (STATE == "Stand" || STATE == "Street")
			{
				if (PlayerPrefs.GetInt("Sound") == 1)
				{
					AudioSource.PlayClipAtPoint(CoinSFX, transform.position);
				}
				gameObject.tag = "Untagged";
				Destroy(collider);
				Vector3 position2 = transform.position;
				position2.y = transform.position.y + 1f;
				transform.position = position2;
				Ani.Play("CoinS");
				GameObject effect = (GameObject)Instantiate(CoinEFF, transform.position, transform.rotation);
				Destroy(effect, 0.15f);
				// The target is captured at pickup, and CoinGet is only called once the coin
				// arrives.
				CoinBox = Code.CoinBox;
				STATE = "Taken";
			}
		}
	}

	public virtual void Update()
	{
		if (Code.STATE == "Stand" || Code.STATE == "Win")
		{
			if (STATE == "Stand")
			{
				// With Wolf set to 1 and Pedal equal to PedalB, a waiting coin closer than 1.5
				// units starts homing on the player.
				if (PlayerPrefs.GetInt("Wolf") == 1 && Code.Pedal == Code.PedalB)
				{
					float distance = Vector3.Distance(transform.position, Alrilio.transform.position);
					if (!(distance >= 1.5f))
					{
						STATE = "Street";
					}
				}
			}
			else if (STATE == "Punched")
			{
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
			else if (STATE == "Street")
			{
				transform.position = Vector3.MoveTowards(transform.position, Alrilio.transform.position, 30f * Time.deltaTime);
			}
			else if (STATE == "Taken")
			{
				transform.position = Vector3.MoveTowards(transform.position, CoinBox.transform.position, 60f * Time.deltaTime);
				// MoveTowards lands exactly on its target, so this equality fires on the arrival
				// frame.
				if (transform.position == CoinBox.transform.position)
				{
					Code.CoinGet();
					Destroy(gameObject);
				}
			}
		}
		else if (STATE == "Taken")
		{
			// When the player leaves Stand and Win, a coin in flight is credited at once instead
			// of finishing its trip.
			Code.CoinGet();
			Destroy(gameObject);
		}
	}
}
