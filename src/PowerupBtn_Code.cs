/*
 * Tracks how many of one powerup are left and shows that number in the TextMesh on Box. Start
 * picks the starting count, the amount each Add grants and the sprite from this object's name. Use
 * takes one away, and Add adds the increment, capped at 99.
 */
using UnityEngine;

[System.Serializable]
public class PowerupBtn_Code : MonoBehaviour {
	/// <summary>
	/// Kept as a float so fractional increments build up between uses; Use and Add display it
	/// rounded down.
	/// </summary>
	public float Count;
	public float Adder;
	public GameObject Box;
	public virtual void Start () {
		Object[] Powerups = Resources.LoadAll("Powerup/Powerups", typeof(Sprite));
		if (gameObject.name == "ShockwavePower") {
			Count = 3;
			Adder = 1;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ShockwavePic;
		}
		else if (gameObject.name == "SqueakyPower") {
			Count = 3;
			Adder = 1;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = SqueakyPic;
		}
		else if (gameObject.name == "SuckerPower") {
			Count = 5;
			Adder = 2;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = SuckerPic;
		}
		else if (gameObject.name == "StreetPower") {
			Count = 1;
			// Half a unit per Add: a count of 1 becomes 1.5 after one Add and still shows 1, then
			// becomes 2 after the second Add.
			Adder = 0.5f;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = StreetPic;
		}
		else if (gameObject.name == "ShowtiemPower") {
			Count = 3;
			Adder = 0.25f;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = ShowtiemPic;
		}
		(Box.GetComponent(typeof(TextMesh)) as TextMesh).text = Count.ToString();
	}
	public virtual void Use() {
		Count = Count-1;
		(Box.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Floor(Count).ToString();
	}
	public virtual void Add() {
		Count = Count+Adder;
		if (Count > 99) Count = 99;
		(Box.GetComponent(typeof(TextMesh)) as TextMesh).text = Mathf.Floor(Count).ToString();
	}
	public Sprite ShockwavePic;
	public Sprite SqueakyPic;
	public Sprite SuckerPic;
	public Sprite StreetPic;
	public Sprite ShowtiemPic;
}
