/*
 * A roadblock that moves toward the player and reacts to collisions only while Alrilio stands. A
 * player touch with SuckerCD or VodkaCD running knocks it away with its "S" animation and an
 * explosion; otherwise the player is hit or grazed by x distance. Units with smaller z may be
 * killed, knocked down or told to avoid, and Death replaces it with boom and explosion effects.
 */
using UnityEngine;

[System.Serializable]
public class RoadBlock_Code : MonoBehaviour {

	public Alrilio_Code Alrilio;

	public float Dmg;
	public float SpeedDeduction;
	public float SpeedReduction;
	public Animator Ani;
	public string SpritePath;
	public GameObject BoomEFF;
	public GameObject ExplosionEFF;
	public Unit_Code Code;
	// Use this for initialization
	public void Start () {
		GameObject AlrilioObject = GameObject.Find("Alrilio");

		Alrilio = ((Alrilio_Code) (AlrilioObject.GetComponent(typeof(Alrilio_Code))));

		if (Ani != null) {
			// Random.Range(1, 3) gives 1 or 2, picking one of two animations; SpritePath becomes
			// "1S" or "2S" for the knocked-away state.
			string rand = Random.Range(1, 3).ToString();
			Ani.Play(rand);
			SpritePath = (rand + "S");
		}
	}

	public void OnTriggerEnter (Collider coll) {
		if (Alrilio.STATE == "Stand") {
			if (coll.gameObject.tag == "Player") {
				if (!(Alrilio.SuckerCD <= 0)) {
					// With the Sucker setting at 4 the block keeps its collider and takes the
					// "Punched" tag, which the unit checks here and in Manhole_Code test for;
					// otherwise it loses tag and collider.
					if (PlayerPrefs.GetInt("Sucker") == 4) {
						Code.STATE = "Suckered";
						gameObject.tag = "Punched";
					}
					else {
						Code.STATE = "Punched";
						gameObject.tag = "Untagged";
						Object.Destroy(collider);
					}
					Ani.Play(SpritePath);
					Explode();
					Alrilio.Suckered("RoadBlock");
				}
				else if (!(Alrilio.VodkaCD <= 0)) {
					Code.STATE = "Punched";
					Ani.Play(SpritePath);
					gameObject.tag = "Untagged";
					Object.Destroy(collider);
					Explode();
					Alrilio.Vodkad("RoadBlock");
				}
				else {
					float dis = Mathf.Abs(coll.gameObject.transform.position.x - transform.position.x);
					// Only an x distance under GrazeDist counts as a hit and destroys the block; a
					// wider overlap just grazes.
					if (dis < Alrilio.GrazeDist) {
						Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
						Death();
					}
					else {
						Alrilio.Grazed(1000);
					}
				}
			}
			else if (!(transform.position.z <= coll.transform.position.z)) {
				Unit_Code code = ((Unit_Code) (coll.GetComponent(typeof(Unit_Code))));

				if (code != null) {
					if (code.gameObject.tag == "Punched") {
						code.DEAD = true;
						Death();
					}
					else if ((code.Type == "Car") || (code.Type == "RoadBlock")) {
						code.DEAD = true;
						Death();
					}
					else if (code.Type == "ManCover") {
						// A cover that is "Downing" is set "Down" and survives; any other cover is
						// killed.
						if (code.STATE == "Downing") {
							code.STATE = "Down";
						}
						else {
							code.DEAD = true;
						}
						Death();
					}
					else if ((code.Type == "DrunkCar") || (code.Type == "PoliceCar")) {
						code.AVOID = true;
					}
				}
			}
		}
	}
	public void Update () {
		if (Code.DEAD) {
			Death();
		}

		// Stand moves it toward negative z at Code.Speed and stops at -20; Punched flies it to z
		// 20 at 20 per second while growing and rising; Suckered flies it off without growing.
		if (Code.STATE == "Stand") {
			if (!(transform.position.z <= -20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - (Code.Speed * Time.deltaTime));
			}
		}
		else if (Code.STATE == "Punched") {
			if (!(transform.position.z >= 20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (20 * Time.deltaTime));
				transform.localScale = new Vector3(transform.localScale.x + (2 * Time.deltaTime), transform.localScale.y, transform.localScale.z);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + (2 * Time.deltaTime), transform.localScale.z);
				transform.position = new Vector3(transform.position.x, transform.position.y+(4*Time.deltaTime), transform.position.z);
			}
			else {
				Object.Destroy(gameObject);
			}
		}
		else if (Code.STATE == "Suckered") {
			if (!(transform.position.z >= 20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (20 * Time.deltaTime));
			}
			else {
				Object.Destroy(gameObject);
			}
		}
	}
	/// <summary>
	/// The explosion is raised one unit, plays its "RoadBlock" animation and is removed after half
	/// a second.
	/// </summary>
	public void Explode () {
		GameObject Boom = ((GameObject) (Object.Instantiate(ExplosionEFF, transform.position, transform.rotation)));
		Boom.transform.position = new Vector3(Boom.transform.position.x, Boom.transform.position.y+1, Boom.transform.position.z);
		((Animator) (Boom.GetComponent(typeof(Animator)))).Play("RoadBlock");
		Object.Destroy(Boom, 0.5f);
	}

	public void Death () {
		Object.Instantiate(BoomEFF, transform.position, transform.rotation);
		Explode();
		Object.Destroy(gameObject);
	}
}
