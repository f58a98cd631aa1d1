/*
 * Shows a floating word sprite that waits out a delay, then rocks, fades and drifts until it
 * destroys its own object. Start lifts the sprite half a unit and records that spot as Pos. It
 * falls back to Pos when Loc is unset and picks a random Graze or Multi sprite by STATE. Update
 * counts CD down, then lowers alpha every frame and uses alpha as the drift fraction.
 */
using UnityEngine;
[System.Serializable]
public class ArtWord_Code:MonoBehaviour
{
	public float CD;
	public Vector3 Pos;
	/// <summary>
	/// The spot reached when alpha hits zero; Vector3.zero counts as unset, so Start replaces it
	/// with Pos.
	/// </summary>
	public Vector3 Loc;
	public bool  EXPAND;
	public bool  FLIP;
	/// <summary>
	/// 1 picks a Graze sprite and 2 a Multi sprite; any other value keeps the renderer's current
	/// sprite.
	/// </summary>
	public int  STATE;
	public Sprite Graze1;
	public Sprite Graze2;
	public Sprite Graze3;
	public Sprite Graze4;
	public Sprite Graze5;
	public Sprite Multi1;
	public Sprite Multi2;
	public Sprite Multi3;
	public Sprite Multi4;
	public virtual void  Start ()
	{
		int rand;
		
		var ypos = transform.localPosition.y + 0.5f;
		var newPos = transform.localPosition;
		newPos.y = ypos;
		transform.localPosition = newPos;
		
		Pos = transform.localPosition;
		
		if (Loc == Vector3.zero) {
			Loc = Pos;
		}
		
		if (STATE == 1) {
			// The integer Random.Range excludes its upper bound, so rand is 0 to 4, one branch per
			// Graze sprite.
			rand = Random.Range( 0, 5 );
			
			if (rand == 0) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Graze1;
			} else if (rand == 1) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Graze2;
			} else if (rand == 2) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Graze3;
			} else if (rand == 3) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Graze4;
			} else if (rand == 4) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Graze5;
			}
		} else if (STATE == 2) {
			rand = Random.Range( 0, 4 );
			
			if (rand == 0) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Multi1;
			} else if (rand == 1) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Multi2;
			} else if (rand == 2) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Multi3;
			} else if (rand == 3) {
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Multi4;
			}
		}
	}
	
	public virtual void  Update ()
	{
		if (CD > 0) {
			CD -= Time.deltaTime;
		} else {
			if (((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color.a > 0) {
				var f = transform.rotation.eulerAngles.z;
				
				// eulerAngles.z comes back in 0 to 360, so 350 becomes -10 here and the ±20 limits
				// below work on both sides.
				if (f > 180) {
					f -= 360;
				}
				
				// Turns at 320 degrees per second toward +20, then flips toward -20, so the sprite
				// rocks between roughly ±20 degrees.
				if (FLIP) {
					if (f < 20) {
						var curRot = transform.rotation.eulerAngles.z + 320 * Time.deltaTime;
						var newQ = transform.rotation;
						var newV = newQ.eulerAngles;
						newV.z = curRot;
						newQ.eulerAngles = newV;
						transform.rotation = newQ;
					} else {
						FLIP = false;
					}
				} else {
					if (f > -20) {
						var curRot = transform.rotation.eulerAngles.z - 320 * Time.deltaTime;
						var newQ = transform.rotation;
						var newV = newQ.eulerAngles;
						newV.z = curRot;
						newQ.eulerAngles = newV;
						transform.rotation = newQ;
					} else {
						FLIP = true;
					}
				}
				
				// Alpha falls by one per second, so an opaque word fades in about a second once CD
				// runs out.
				var newAlpha = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color.a - Time.deltaTime;
				var alphaRGBA = ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color;
				alphaRGBA.a = newAlpha;
				((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color = alphaRGBA;
				
				if (EXPAND) {
					var xscale = gameObject.transform.localScale.x + 0.3f * Time.deltaTime;
					var xScaleV = gameObject.transform.localScale;
					xScaleV.x = xscale;
					gameObject.transform.localScale = xScaleV;

					var yscale = gameObject.transform.localScale.y + 0.3f * Time.deltaTime;
					var yScaleV = gameObject.transform.localScale;
					yScaleV.y = yscale;
					gameObject.transform.localScale = yScaleV;
				}
				
				// Alpha is the Slerp fraction: at 1 the word sits at Pos, at 0.5 it is halfway
				// toward Loc, and at 0 it is at Loc.
				transform.localPosition = Vector3.Slerp( Loc, Pos, ((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).color.a );
			} else {
				Object.Destroy(this.gameObject);
			}
		}
	}
}
