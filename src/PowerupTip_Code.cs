/*
 * Drives one powerup entry in a shop menu, whose level from 0 to 4 is stored in PlayerPrefs under
 * the key held in Powerup. Releasing the entry opens a Tooltip that several entries may share. The
 * tooltip's name is set to this Powerup so only the matching entry reacts to later clicks, and
 * Menu_Code.STATE becomes "Buying" to block opening another. Update then handles clicks on the yes
 * button, which calls Buy, and on an object named "NoBuy", which closes the tooltip. Buy spends
 * coins, raises the level and refreshes the texts through UpdateText.
 */
using System.Collections;
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PowerupTip_Code : MonoBehaviour
{
	public SpriteRenderer Icon1;
	public SpriteRenderer Icon2;
	public SpriteRenderer Icon3;
	public SpriteRenderer Icon4;
	public TextMesh ShowPrice;
	public TextMesh PriceBox;
	/// <summary>
	/// Base cost; the cost at level n is 2^n times this.
	/// </summary>
	public int Price;
	/// <summary>
	/// Description of level 1; lvl2 to lvl4 follow the same pattern and pass through WordWrap
	/// before display.
	/// </summary>
	public string lvl1;
	public string lvl2;
	public string lvl3;
	public string lvl4;
	public TextMesh CurTip;
	public TextMesh NextTip;
	public Animator MONEH;
	public string Powerup;
	public GameObject Tooltip;
	public Sprite UpIcon;
	public Sprite DownIcon;
	public GameObject YesBtn;
	public GameObject BackBtn;
	public SpriteRenderer BackGround;
	
	public virtual void Start()
	{
		this.UpdateText();
	}
	
	public virtual void UpdateText()
	{
		int lvl = PlayerPrefs.GetInt(this.Powerup);
		// Example: Price 50 at level 2 gives 2^2 × 50 = 200; Mathf.Pow returns a float, which
		// Convert.ToString turns into text.
		this.PriceBox.text = Convert.ToString(Mathf.Pow(2, lvl) * Price);
		this.ShowPrice.text = this.PriceBox.text;
		// Levels outside 0 to 4 leave the tips, icons and yes button as they were.
		if (lvl == 0)
		{
			this.CurTip.text = "NOT PURCHASED";
			this.NextTip.text = RuntimeServices.op_Addition("LEVEL 1:\n", this.WordWrap(this.lvl1));
			this.YesBtn.SetActive(true);
		}
		else if (lvl == 1)
		{
			this.Icon1.enabled = true;
			this.CurTip.text = RuntimeServices.op_Addition("LEVEL 1:\n", this.WordWrap(this.lvl1));
			this.NextTip.text = RuntimeServices.op_Addition("LEVEL 2:\n", this.WordWrap(this.lvl2));
			this.YesBtn.SetActive(true);
		}
		else if (lvl == 2)
		{
			this.Icon1.enabled = true;
			this.Icon2.enabled = true;
			this.CurTip.text = RuntimeServices.op_Addition("LEVEL 2:\n", this.WordWrap(this.lvl2));
			this.NextTip.text = RuntimeServices.op_Addition("LEVEL 3:\n", this.WordWrap(this.lvl3));
			this.YesBtn.SetActive(true);
		}
		else if (lvl == 3)
		{
			this.Icon1.enabled = true;
			this.Icon2.enabled = true;
			this.Icon3.enabled = true;
			this.CurTip.text = RuntimeServices.op_Addition("LEVEL 3:\n", this.WordWrap(this.lvl3));
			this.NextTip.text = RuntimeServices.op_Addition("LEVEL 4:\n", this.WordWrap(this.lvl4));
			this.YesBtn.SetActive(true);
		}
		else if (lvl == 4)
		{
			this.PriceBox.text = "MAX";
			this.ShowPrice.text = "MAX";
			this.Icon1.enabled = true;
			this.Icon2.enabled = true;
			this.Icon3.enabled = true;
			this.Icon4.enabled = true;
			this.YesBtn.SetActive(false);
			this.CurTip.text = RuntimeServices.op_Addition("LEVEL 4:\n", this.WordWrap(this.lvl4));
			this.NextTip.text = "LEVEL OF POWERUP IS AT MAXIMUM";
		}
		GameObject coinbox = GameObject.Find("CoinBox");
		// The coin display is capped at seven digits; the stored value is not changed.
		if (PlayerPrefs.GetInt("Coin") > 9999999)
		{
			((TextMesh)coinbox.GetComponent(typeof(TextMesh))).text = "9999999";
		}
		else
		{
			((TextMesh)coinbox.GetComponent(typeof(TextMesh))).text = Convert.ToString(PlayerPrefs.GetInt("Coin"));
		}
	}
	
	public virtual void Update()
	{
		// Only the entry whose Powerup matches the tooltip's name handles the click, so several
		// entries can share one tooltip.
		if (this.Tooltip.name == this.Powerup)
		{
			if (Input.GetMouseButtonUp(0))
			{
				GameObject HitObj = null;
				Ray cast = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit = default(RaycastHit);
				if (Physics.Raycast(cast, out hit))
				{
					HitObj = hit.transform.gameObject;
				}
				if (HitObj != null)
				{
					if (HitObj == this.YesBtn)
					{
						this.Buy();
					}
					else if (HitObj.name == "NoBuy")
					{
						this.Tooltip.SetActive(false);
						// Clearing the name stops Update and Buy in every entry from reacting
						// until the tooltip is opened again.
						this.Tooltip.name = string.Empty;
						if (PlayerPrefs.GetInt("Sound") == 1)
						{
							AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("SFX/GUINo", typeof(AudioClip)), this.transform.position);
						}
						((Menu_Code)Camera.main.GetComponent(typeof(Menu_Code))).STATE = "Powerups";
						Vector3 backPos = this.BackBtn.transform.localPosition;
						// Restores the back button height that OnMouseUp moves to -10 while the
						// tooltip is open.
						backPos.y = -4;
						this.BackBtn.transform.localPosition = backPos;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Greedy wrap at 30 characters: words are added to the current line with a leading space, and
	/// a word that would push the line past 30 starts a new one. Substring(1) drops the space in
	/// front of the first word; for example "FAST SHIP" builds " FAST SHIP" and returns "FAST
	/// SHIP".
	/// </summary>
	public virtual string WordWrap(string input)
	{
		string[] words = input.Split(new char[]{" "[0]});
		string ret = string.Empty;
		string line = string.Empty;
		string tmpString;
		for (int i = 0; i < words.Length; i++)
		{
			tmpString = RuntimeServices.op_Addition(RuntimeServices.op_Addition(line, " "), words[i]);
			if (tmpString.Length > 30)
			{
				ret = RuntimeServices.op_Addition(ret, RuntimeServices.op_Addition(line, "\n"));
				line = words[i];
			}
			else
			{
				line = tmpString;
			}
		}
		ret = RuntimeServices.op_Addition(ret, line);
		return ret.Substring(1, ret.Length - 1);
	}
	
	public virtual void OnMouseDown()
	{
		((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = this.DownIcon;
	}
	
	public virtual IEnumerator OnMouseUp()
	{
		// Waits one frame before reading STATE.
		yield return null;
		// While a tooltip is open STATE is "Buying", so releasing another entry does nothing until
		// "NoBuy" resets STATE.
		if (((Menu_Code)Camera.main.GetComponent(typeof(Menu_Code))).STATE != "Buying")
		{
			this.Tooltip.SetActive(true);
			this.Tooltip.name = this.Powerup;
			this.UpdateText();
			Vector3 backPos = this.BackBtn.transform.localPosition;
			backPos.y = -10;
			this.BackBtn.transform.localPosition = backPos;
			((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = this.UpIcon;
			if (PlayerPrefs.GetInt("Sound") == 1)
			{
				AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("SFX/GUIYes", typeof(AudioClip)), this.transform.position);
			}
			((Menu_Code)Camera.main.GetComponent(typeof(Menu_Code))).STATE = "Buying";
		}
	}
	
	public virtual void Buy()
	{
		// Ignores calls unless this entry owns the open tooltip.
		if (this.Tooltip.name == this.Powerup)
		{
			int lvl = PlayerPrefs.GetInt(this.Powerup);
			int coin = PlayerPrefs.GetInt("Coin");
			if (lvl < 4)
			{
				if (coin >= Mathf.Pow(2, lvl) * Price)
				{
					// The price is computed as a float, and the remaining coins are cast back to
					// int.
					coin = ((int)(coin - Mathf.Pow(2, lvl) * Price));
					PlayerPrefs.SetInt("Coin", coin);
					PlayerPrefs.SetInt(this.Powerup, lvl + 1);
					this.UpdateText();
					((Menu_Code)Camera.main.GetComponent(typeof(Menu_Code))).UpdateText();
					// lvl still holds the level before the purchase, so 3 means the powerup has
					// just reached its maximum of 4.
					if (lvl == 3)
					{
						this.YesBtn.SetActive(false);
						if (PlayerPrefs.GetInt("Sound") == 1)
						{
							AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("SFX/GUIPowerFull", typeof(AudioClip)), this.transform.position);
						}
						// APowerups counts powerups raised to maximum and stops at 5; achievement
						// signs appear on the first and the fifth.
						if (PlayerPrefs.GetInt("APowerups") < 5)
						{
							PlayerPrefs.SetInt("APowerups", PlayerPrefs.GetInt("APowerups") + 1);
							GameObject WAlert;
							if (PlayerPrefs.GetInt("APowerups") == 1)
							{
								WAlert = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)));
								AchievementSign_Code sign = ((AchievementSign_Code)WAlert.GetComponent(typeof(AchievementSign_Code)));
								sign.Tip.text = "WELL OILED";
								UnityEngine.Object[] icons = Resources.LoadAll("AchievementIcons");
								sign.Icon.sprite = icons[7] as Sprite;
							}
							else if (PlayerPrefs.GetInt("APowerups") == 5)
							{
								WAlert = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)));
								AchievementSign_Code sign = ((AchievementSign_Code)WAlert.GetComponent(typeof(AchievementSign_Code)));
								sign.Tip.text = "APEX PREDATOR";
								UnityEngine.Object[] icons = Resources.LoadAll("AchievementIcons");
								sign.Icon.sprite = icons[6] as Sprite;
							}
						}
					}
					else if (PlayerPrefs.GetInt("Sound") == 1)
					{
						AudioSource.PlayClipAtPoint((AudioClip)Resources.Load("SFX/GUIPowerUp", typeof(AudioClip)), this.transform.position);
					}
				}
				else
				{
					// Runs when coins are short; nothing is spent.
					this.MONEH.Play("Play");
				}
			}
		}
	}
}
