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
		Vector3 position = base.transform.position;
		position.y = -0.7f;
		base.transform.position = position;
		Alrilio = GameObject.Find("Alrilio");
		Code = (Alrilio_Code)Alrilio.GetComponent(typeof(Alrilio_Code));
	}

	public virtual void OnTriggerEnter(Collider coll)
	{
		if (((Component)coll).gameObject.tag == "Player")
		{
			if (!(Code.SuckerCD <= 0f))
			{
				STATE = "Punched";
				((Component)this).gameObject.tag = "Untagged";
				Destroy((UnityEngine.Object)((Component)this).collider);
				Vector3 position = ((Component)this).transform.position;
				position.y = ((Component)this).transform.position.y + 1f;
				((Component)this).transform.position = position;
				Ani.Play("CoinS");
				Code.Suckered("Coin");
			}
			else if (STATE == "Stand" || STATE == "Street")
			{
				if (PlayerPrefs.GetInt("Sound") == 1)
				{
					AudioSource.PlayClipAtPoint(CoinSFX, ((Component)this).transform.position);
				}
				((Component)this).gameObject.tag = "Untagged";
				Destroy((UnityEngine.Object)((Component)this).collider);
				Vector3 position2 = ((Component)this).transform.position;
				position2.y = ((Component)this).transform.position.y + 1f;
				((Component)this).transform.position = position2;
				Ani.Play("CoinS");
				GameObject effect = (GameObject)Instantiate((UnityEngine.Object)CoinEFF, ((Component)this).transform.position, ((Component)this).transform.rotation);
				Destroy((UnityEngine.Object)effect, 0.15f);
				CoinBox = Code.CoinBox;
				STATE = "Taken";
			}
		}
	}

	public virtual void Update()
	{
		if ((Code.STATE == "Stand" || Code.STATE == "Win"))
		{
			if (STATE == "Stand")
			{
				if (PlayerPrefs.GetInt("Wolf") == 1 && Code.Pedal == Code.PedalB)
				{
					float distance = Vector3.Distance(((Component)this).transform.position, Alrilio.transform.position);
					if (!(distance >= 1.5f))
					{
						STATE = "Street";
					}
				}
			}
			else if (STATE == "Punched")
			{
				if (!(((Component)this).transform.position.z >= 20f))
				{
					Vector3 position = ((Component)this).transform.position;
					position.z = ((Component)this).transform.position.z + 20f * Time.deltaTime;
					((Component)this).transform.position = position;
					Vector3 localScale = ((Component)this).transform.localScale;
					localScale.x = ((Component)this).transform.localScale.x + 2f * Time.deltaTime;
					((Component)this).transform.localScale = localScale;
					Vector3 localScale2 = ((Component)this).transform.localScale;
					localScale2.y = ((Component)this).transform.localScale.y + 2f * Time.deltaTime;
					((Component)this).transform.localScale = localScale2;
					Vector3 position2 = ((Component)this).transform.position;
					position2.y = ((Component)this).transform.position.y + 4f * Time.deltaTime;
					((Component)this).transform.position = position2;
				}
				else
				{
					Destroy((UnityEngine.Object)((Component)this).gameObject);
				}
			}
			else if (STATE == "Street")
			{
				((Component)this).transform.position = Vector3.MoveTowards(((Component)this).transform.position, Alrilio.transform.position, 30f * Time.deltaTime);
			}
			else if (STATE == "Taken")
			{
				((Component)this).transform.position = Vector3.MoveTowards(((Component)this).transform.position, CoinBox.transform.position, 60f * Time.deltaTime);
				if (((Component)this).transform.position == CoinBox.transform.position)
				{
					Code.CoinGet();
					Destroy((UnityEngine.Object)((Component)this).gameObject);
				}
			}
		}
		else if (STATE == "Taken")
		{
			Code.CoinGet();
			Destroy((UnityEngine.Object)((Component)this).gameObject);
		}
	}
}
