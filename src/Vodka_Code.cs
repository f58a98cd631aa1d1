/*
 * A vodka pickup pinned to y -0.6. When the standing player touches it with SuckerCD or VodkaCD
 * running it is knocked away and flies off; otherwise Alrilio.Vodka is called and it is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class Vodka_Code : MonoBehaviour {

	public Alrilio_Code Alrilio;
	public Animator Ani;
	public bool PUNCHED;
	// Use this for initialization
	public void Start () {
		GameObject AlrilioObject = GameObject.Find("Alrilio");

		Alrilio = ((Alrilio_Code) (AlrilioObject.GetComponent(typeof(Alrilio_Code))));

		transform.position = new Vector3(transform.position.x, -0.6f, transform.position.z);
	}

	public void OnTriggerEnter (Collider coll) {
		if ((Alrilio.STATE == "Stand") && (coll.gameObject.tag == "Player")) {
			if (!PUNCHED && !(Alrilio.SuckerCD <= 0)) {
				gameObject.tag = "Untagged";
				// Removing the collider keeps the knocked bottle from triggering again.
				Object.Destroy(collider);
				PUNCHED = true;
				Ani.Play("S");
				Alrilio.Suckered("Vodka");
			}
			else if (!(Alrilio.VodkaCD <= 0)) {
				PUNCHED = true;
				Ani.Play("S");
				gameObject.tag = "Untagged";
				Object.Destroy(collider);
				Alrilio.Vodkad("Vodka");
			}
			else {
				Alrilio.Vodka();
				Object.Destroy(gameObject);
			}
		}
	}
	public void Update () {
		if (PUNCHED) {
			// Flies to z 20 at 20 units per second, growing 3 per second, then is destroyed; from
			// z 0 that takes one second.
			if (!(transform.position.z >= 20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (20 * Time.deltaTime));
				transform.localScale = new Vector3(transform.localScale.x + (3 * Time.deltaTime), transform.localScale.y, transform.localScale.z);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + (3 * Time.deltaTime), transform.localScale.z);
			}
			else {
				Object.Destroy(gameObject);
			}
		}
	}
}
