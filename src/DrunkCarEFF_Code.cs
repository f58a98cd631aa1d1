/*
 * Once CD counts down, spawns a copy of EFF under this object's parent at sorting order 0 with a
 * random offset, then repeats about every 0.2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class DrunkCarEFF_Code : MonoBehaviour {

	public float CD;
	public GameObject EFF;
	public void Update () {
		if (!(CD <= 0)) {
			CD -= Time.deltaTime;
		}
		else {
			Vector2 Pull = Random.insideUnitCircle;

			GameObject Poof = ((GameObject) (Object.Instantiate(EFF, transform.position, transform.rotation)));

			Poof.transform.parent = gameObject.transform.parent;
			((SpriteRenderer) (Poof.GetComponent(typeof(SpriteRenderer)))).sortingOrder = 0;
			Poof.transform.position = new Vector3(Poof.transform.position.x + Pull.x, Poof.transform.position.y, Poof.transform.position.z);
			// Pull lies inside the unit circle, so the copy lands 1 to 3 units up, e.g. Pull.y =
			// -0.4 gives 1.6.
			Poof.transform.position = new Vector3(Poof.transform.position.x, Poof.transform.position.y + (2 + Pull.y), Poof.transform.position.z);
			
			CD = 0.2f;
		}
	}
}
