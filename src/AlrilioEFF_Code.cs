/*
 * Fades this object's sprite out at one alpha unit per second and destroys the object once alpha
 * is no longer positive, so from full opacity it lasts about one second.
 */
using UnityEngine;

[System.Serializable]
public class AlrilioEFF_Code : MonoBehaviour {
	public Animator Ani;
	public virtual void Update () {
		if ((gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.a > 0) {
			float temp = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color.a - Time.deltaTime;
			Color color = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
			color.a = temp;
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = color;
		}
		else Destroy(gameObject);
	}
}
