/*
 * A manhole hazard: Start spawns its cover effect and hands it Alrilio and this hole. While
 * Alrilio stands and OpenCD is zero, touching it hits or grazes the player, destroys items and
 * some vehicles, and tells others to avoid it.
 */
using UnityEngine;

[System.Serializable]
public class Manhole_Code : MonoBehaviour {

	public GameObject CoverEFF;
	public float OpenCD;
	public Unit_Code Code;
	public Alrilio_Code Alrilio;
	// Use this for initialization
	public void Start () {
		GameObject AlrilioObject = GameObject.Find("Alrilio");

		Alrilio = ((Alrilio_Code) (AlrilioObject.GetComponent(typeof(Alrilio_Code))));

		// The cover sits at ground height, 0.2 units nearer in z than the hole.
		GameObject Hole = ((GameObject) (Object.Instantiate(CoverEFF, new Vector3(transform.position.x, 0, transform.position.z - 0.2f), CoverEFF.transform.rotation)));

		Hole.name = "ManholeCover";

		((ManholeCover_Code) (Hole.GetComponent(typeof(ManholeCover_Code)))).Alrilio = Alrilio;
		((ManholeCover_Code) (Hole.GetComponent(typeof(ManholeCover_Code)))).Hole = gameObject;
	}

	public void OnTriggerEnter (Collider coll) {
		// OpenCD must be exactly 0; Update clamps it there once it runs out.
		if ((Alrilio.STATE == "Stand") && (OpenCD == 0)) {
			if (coll.gameObject.tag == "Player") {
				if (!(Alrilio.VodkaCD > 0)) {
					float dis = Mathf.Abs(coll.gameObject.transform.position.x - transform.position.x);
					if (dis < Alrilio.GrazeDist) {
						Alrilio.Hit(25, 1, 0);
					}
					else {
						Alrilio.Grazed(1000);
					}
				}
			}
			else if (coll.gameObject.tag == "Vehicle") {
				Unit_Code code = ((Unit_Code) (coll.GetComponent(typeof(Unit_Code))));
				if (code != null) {
					if (code.gameObject.tag != "Punched") {
						// Drunk and police cars are only told to avoid, manhole covers are left
						// alone, and other unpunched vehicles are destroyed.
						if ((code.Type == "DrunkCar") || (code.Type == "PoliceCar")) {
							code.AVOID = true;
						}
						else if (code.Type != "ManCover") {
							Object.Destroy(code.gameObject);
						}
					}
				}
				else {
					Object.Destroy(coll.gameObject);
				}
			}
			else if (coll.gameObject.tag == "Item") {
				Object.Destroy(coll.gameObject);
			}
		}
	}
	public void Update () {
		if (!(transform.position.z <= -20)) {
			if (OpenCD > 0) {
				OpenCD -= Time.deltaTime;
				if (OpenCD < 0) {
					OpenCD = 0;
				}
			}
		}
	}
}
