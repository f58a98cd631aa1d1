/*
 * Turns clicks on a sprite button into game actions, chosen by the FunctionTask string. Start
 * looks up the Alrilio component and the Game_Code on the main camera. Movement and power actions
 * go to Alrilio on mouse down, while scene changes, quitting, stage advance and respawn run on
 * mouse release. Each handler then swaps the button sprite to DownSprite or UpSprite when one is
 * set.
 */
using System.Collections;
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MouseEvent_Code : MonoBehaviour
{
	/// <summary>
	/// Compared against exact, case-sensitive strings in OnMouseDown and OnMouseUp; a value that
	/// matches none only swaps the sprite.
	/// </summary>
	public string FunctionTask;
	public Alrilio_Code Alrilio;
	public Game_Code Game;
	public Sprite UpSprite;
	public Sprite DownSprite;
	
	public virtual void Start()
	{
		GameObject alrilio = GameObject.Find("Alrilio");
		
		// Alrilio and Game are assigned only when an object named "Alrilio" exists; otherwise they
		// keep their Inspector values.
		if (alrilio != null)
		{
			this.Alrilio = ((Alrilio_Code)alrilio.GetComponent(typeof(Alrilio_Code)));
			this.Game = ((Game_Code)Camera.main.GetComponent(typeof(Game_Code)));
		}
	}
	
	public virtual void OnMouseDown()
	{
		if (FunctionTask == "Right")
		{
			this.Alrilio.Right();
		}
		else if (FunctionTask == "Left")
		{
			this.Alrilio.Left();
		}
		else if (FunctionTask == "Pause")
		{
			this.Alrilio.Pause(this.gameObject);
		}
		else if (FunctionTask == "Boost")
		{
			this.Alrilio.Boost();
		}
		else if (FunctionTask == "Shockwave")
		{
			this.Alrilio.Shockwave(this.gameObject);
		}
		else if (FunctionTask == "Squeaky")
		{
			this.Alrilio.Squeaky(this.gameObject);
		}
		else if (FunctionTask == "Sucker")
		{
			this.Alrilio.Sucker(this.gameObject);
		}
		else if (FunctionTask == "Street")
		{
			this.Alrilio.Street(this.gameObject);
		}
		else if (FunctionTask == "Showtiem")
		{
			this.Alrilio.Showtiem(this.gameObject);
		}
		if (this.DownSprite != null)
		{
			((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = this.DownSprite;
		}
	}
	
	/// <summary>
	/// Returns IEnumerator so Unity runs it as a coroutine, which lets the loading branches wait a
	/// frame.
	/// </summary>
	public virtual IEnumerator OnMouseUp()
	{
		GameObject loading = null;
		
		if (FunctionTask == "Restart")
		{
			loading = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("System/LoadingScreen", typeof(GameObject)), Vector3.zero, Quaternion.identity);
			loading.transform.parent = Camera.main.transform;
			// Vector3 is a struct, so each axis is changed on a copy and written back; the result
			// is local position (0, 0, 1), one unit in front of the camera.
			Vector3 pos = loading.transform.localPosition;
			pos.x = 0;
			loading.transform.localPosition = pos;
			pos = loading.transform.localPosition;
			pos.y = 0;
			loading.transform.localPosition = pos;
			pos = loading.transform.localPosition;
			pos.z = 1;
			loading.transform.localPosition = pos;
			loading.transform.localRotation = Quaternion.identity;
			// Waits one frame so the loading screen can be drawn before the scene load starts.
			yield return null;
			Application.LoadLevel("GameScene");
		}
		else if (FunctionTask == "Quit")
		{
			StartCoroutine_Auto(this.Alrilio.Quit());
		}
		else if (FunctionTask == "Next")
		{
			// Example: stage 4 becomes 5 and World becomes 2; stage 20 or 1004 becomes 9999; at
			// 9999 nothing is written and no scene loads.
			int stg = PlayerPrefs.GetInt("Stage");
			if (stg != 9999)
			{
				if (stg == 20)
				{
					PlayerPrefs.SetInt("Stage", 9999);
				}
				else if (stg == 1004)
				{
					PlayerPrefs.SetInt("Stage", 9999);
				}
				else
				{
					PlayerPrefs.SetInt("Stage", stg + 1);
					if (stg == 4)
					{
						PlayerPrefs.SetInt("World", 2);
					}
					else if (stg == 8)
					{
						PlayerPrefs.SetInt("World", 3);
					}
					else if (stg == 12)
					{
						PlayerPrefs.SetInt("World", 4);
					}
					else if (stg == 16)
					{
						PlayerPrefs.SetInt("World", 5);
					}
				}
				Application.LoadLevel("GameScene");
			}
		}
		else if (FunctionTask == "Respawn")
		{
			// Compares the stored coin total with the price; this method itself takes no coins.
			if (PlayerPrefs.GetInt("Coin") >= this.Game.RespawnPrice)
			{
				this.Game.Respawn();
			}
			else
			{
				this.Game.RespawnBox.text = "NOPE";
			}
		}
		else if (FunctionTask == "Home")
		{
			loading = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("System/LoadingScreen", typeof(GameObject)), Vector3.zero, Quaternion.identity);
			loading.transform.parent = Camera.main.transform;
			Vector3 pos = loading.transform.localPosition;
			pos.x = 0;
			loading.transform.localPosition = pos;
			pos = loading.transform.localPosition;
			pos.y = 0;
			loading.transform.localPosition = pos;
			pos = loading.transform.localPosition;
			pos.z = 1;
			loading.transform.localPosition = pos;
			loading.transform.localRotation = Quaternion.identity;
			yield return null;
			Application.LoadLevel("MenuScene");
			
		}
		
		// Runs after every branch, including after the scene load calls.
		if (this.UpSprite != null)
		{
			((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = this.UpSprite;
		}
	}
}
