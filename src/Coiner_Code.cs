/*
 * Spawns runs of coins across the road. While the player stands at Speed at least PedalN, it idles
 * 5 to 9 seconds, then jumps to a random lane and drops coins for 3 or 4 seconds while drifting
 * between random lanes. Stage values from 1001 to 8999 remove the spawner in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class Coiner_Code : MonoBehaviour
{
	public float CoinCD;

	public float CoinPosX;

	public float CoinInt;

	public float CoinPosCD;

	public bool COINING;

	public GameObject CoinEFF;

	public Alrilio_Code Code;

	public Game_Code Game;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Stage") > 1000 && PlayerPrefs.GetInt("Stage") < 9000)
		{
			Destroy(gameObject);
			return;
		}
		CoinCD = UnityEngine.Random.Range(5, 10);
		COINING = false;
	}

	public virtual void Update()
	{
		// The last LanesNum entry bounds lane x values; the integer Random.Range excludes its
		// maximum, hence the +1.
		int laneLimit = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Game.LanesNum[Game.LanesNum.length - 1]);
		if (Code.STATE == "Stand")
		{
			if (Code.Speed < Code.PedalN)
			{
				return;
			}
			if (COINING)
			{
				if (!(CoinCD <= 0f))
				{
					CoinCD -= Time.deltaTime;
					if (!(CoinInt <= 0f))
					{
						// CoinInt is spent by the player's speed, so coins come every 1/Speed
						// seconds: at Speed 10, every 0.1 seconds.
						CoinInt -= Code.Speed * Time.deltaTime;
					}
					else
					{
						GameObject coin = (GameObject)Instantiate(CoinEFF, transform.position, transform.rotation);
						coin.name = "Coin";
						CoinInt = 1f;
					}
				}
				else
				{
					COINING = false;
					CoinCD = UnityEngine.Random.Range(5, 10);
				}
				if (!(CoinPosCD <= 0f))
				{
					CoinPosCD -= Time.deltaTime;
				}
				else
				{
					CoinPosCD = UnityEngine.Random.Range(0, 3);
				}
				// A new lane is picked only once the position timer has run out and the spawner
				// has reached its target; a target outside the current limits is re-rolled.
				if (!(CoinPosCD > 0f) && transform.position.x == CoinPosX)
				{
					CoinPosX = UnityEngine.Random.Range(-laneLimit, laneLimit + 1);
				}
				else if (CoinPosX > laneLimit || !(CoinPosX >= -laneLimit))
				{
					CoinPosX = UnityEngine.Random.Range(-laneLimit, laneLimit + 1);
				}
				else
				{
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(CoinPosX, transform.position.y, transform.position.z), 5f * Time.deltaTime);
				}
			}
			else if (!(CoinCD <= 0f))
			{
				CoinCD -= Time.deltaTime;
			}
			else
			{
				int startX = UnityEngine.Random.Range(-laneLimit, laneLimit + 1);
				Vector3 position = transform.position;
				position.x = startX;
				transform.position = position;
				CoinPosX = UnityEngine.Random.Range(-laneLimit, laneLimit + 1);
				CoinCD = UnityEngine.Random.Range(3, 5);
				COINING = true;
			}
		}
	}
}
