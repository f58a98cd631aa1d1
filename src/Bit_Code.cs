/*
 * Gives the object one of five random MetalBit sprites on start, then each frame spins it by
 * SpinAmt degrees per second and, once CD runs out, fades it and destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class Bit_Code : MonoBehaviour
{
	public string SpritePath;
	
	public float CD;
	
	public float SpinAmt;
	
	public  virtual void Start()
	{
		((SpriteRenderer) this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = (Sprite) UnityEngine.Resources.Load("MetalBit/" + SpritePath + UnityEngine.Random.Range(1, 6).ToString(), typeof(Sprite));
	}
	
	public virtual void Update()
	{
		// Only a positive spin decays, losing one unit per second and clamping at zero; a negative
		// SpinAmt keeps spinning unchanged.
		if (!(SpinAmt <= 0))
		{
			SpinAmt -= UnityEngine.Time.deltaTime;
			if (!(SpinAmt >= 0))
			{
				SpinAmt = 0;
			}
		}
		float spinZ = this.transform.rotation.eulerAngles.z + (SpinAmt * UnityEngine.Time.deltaTime);
		Quaternion rotation = this.transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		float alpha;
		Color color;
		euler.z = spinZ;
		rotation.eulerAngles = euler;
		this.transform.rotation = rotation;
		if (!(CD <= 0))
		{
			CD -= UnityEngine.Time.deltaTime;
		}
		else if (!(CD <= -0.2f))
		{
			// For the 0.2 s after CD reaches zero, alpha drops 5 per second, so a fully opaque
			// sprite ends near 1 − 5 × 0.2 = 0 just before the else branch destroys it.
			CD -= UnityEngine.Time.deltaTime;
			alpha = ((SpriteRenderer) this.gameObject.GetComponent(typeof(SpriteRenderer))).color.a - (5 * UnityEngine.Time.deltaTime);
			color = ((SpriteRenderer) this.gameObject.GetComponent(typeof(SpriteRenderer))).color;
			color.a = alpha;
			((SpriteRenderer) this.gameObject.GetComponent(typeof(SpriteRenderer))).color = color;
		}
		else
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
