/*
 * Pop-out effect: each frame lowers the sprite's alpha by the elapsed time and grows the x and y
 * scale by 0.4 per second, then destroys the object once alpha is no longer positive.
 */
using UnityEngine;

[System.Serializable]
public class PowerupPic_Code : MonoBehaviour {
	public virtual void Update () {
		if ((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.a > 0) {
			float temp = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.a - Time.deltaTime;
			Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
		color.a = temp;
		(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = color;
		// Starting from alpha 1, the effect lasts about one second, so each axis grows by about
		// 0.4 in total.
		temp = gameObject.transform.localScale.x+0.4f*Time.deltaTime;
		Vector3 scale = gameObject.transform.localScale;
		scale.x = temp;
		gameObject.transform.localScale = scale;
		temp = gameObject.transform.localScale.y+0.4f*Time.deltaTime;
		scale = gameObject.transform.localScale;
		scale.y = temp;
		gameObject.transform.localScale = scale;
		}
		else Destroy(gameObject);
	}
}
