/*
 * Moves an oil tanker down the road and decides what happens when it touches the player. If the
 * Sucker or Vodka cooldown is running, the tanker is punched away. Otherwise it hits the player in
 * its lane, or grazes when beside it. Code.STATE in Unit_Code chooses the motion in Update; Update
 * also blows the tanker up once Code.DEAD is set. Start must run before any trigger, because
 * OnTriggerEnter reads Alrilio.
 */
using UnityEngine;

[System.Serializable]
public class OilTank_Code : MonoBehaviour {

	public Alrilio_Code Alrilio;
	public float Dmg;
	public float SpeedDeduction;
	public float SpeedReduction;
	public Animator Ani;
	public GameObject BoomEFF;
	public GameObject ExplosionEFF;
	public Unit_Code Code;
	// Use this for initialization
	public void Start () {
		// Needs a scene object named exactly Alrilio that carries Alrilio_Code.
		GameObject AlrilioObject = GameObject.Find("Alrilio");

		Alrilio = ((Alrilio_Code) (AlrilioObject.GetComponent(typeof(Alrilio_Code))));
	}

	public void OnTriggerEnter (Collider coll) {
		// Only reacts while the player is in the Stand state; touches in any other state are
		// ignored.
		if ((Alrilio.STATE == "Stand") && (coll.gameObject.tag == "Player")) {
			if (!(Alrilio.SuckerCD <= 0) || !(Alrilio.VodkaCD <= 0)) {
				Code.STATE = "Punched";
				// Untagging and removing the collider stop a second trigger, and keep tag searches
				// for Vehicle from finding the tanker.
				gameObject.tag = "Untagged";
				Object.Destroy(collider);
				Ani.Play("S");
				// The count stops at 20, so the sign shows once: a value of 19 goes to 20 and
				// shows it, and a value of 20 or more skips.
				if (PlayerPrefs.GetInt("AOilTank") < 20) {
					PlayerPrefs.SetInt("AOilTank", (PlayerPrefs.GetInt("AOilTank") + 1));
					if (PlayerPrefs.GetInt("AOilTank") >= 20) {
						GameObject AchievementSign = ((GameObject) (Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject)))));
						((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Tip.text = "EXPLOSIVE EXCITEMENT";
						object[] Icons = Resources.LoadAll("AchievementIcons");
						((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Icon.sprite = (Icons[13] as Sprite);
					}
				}
				// When both cooldowns run, Sucker takes precedence.
				if (!(Alrilio.SuckerCD <= 0)) {
					Alrilio.Suckered("OilTanker");
				}
				else {
					Alrilio.Vodkad("OilTanker");
				}
			}
			else {
				float dis = Mathf.Abs(coll.gameObject.transform.position.x - transform.position.x);
				// Only the sideways gap counts. Within GrazeDist, it is a hit and the tanker
				// explodes; farther out, it is a graze worth 1000.
				if (dis < Alrilio.GrazeDist) {
					Alrilio.Hit(Dmg, SpeedDeduction, SpeedReduction);
					Exploder();
				}
				else {
					Alrilio.Grazed(1000);
				}
			}
		}
	}
	public void Update () {
		if (Code.DEAD) {
			Exploder();
		}

		if (Code.STATE == "Drive") {
			// A driving tanker comes toward the player at Speed per second and stops at z -20.
			if (!(transform.position.z <= -20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - (Code.Speed * Time.deltaTime));
			}
		}
		else if (Code.STATE == "Punched") {
			// A punched tanker rises 4 and recedes 20 per second while growing by 2 in x and y. It
			// is destroyed at z 20, so from z 0 that takes one second.
			if (!(transform.position.z >= 20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y + (4 * Time.deltaTime), transform.position.z + (20 * Time.deltaTime));
				transform.localScale = new Vector3(transform.localScale.x + (2 * Time.deltaTime), transform.localScale.y + (2 * Time.deltaTime), transform.localScale.z);
			}
			else {
				Object.Destroy(gameObject);
			}
		}
	}
	// Blows the tanker up: its explosion harms what is near, and the tanker is gone.
	public void Exploder () {
		// The boom is marked BOOMER. The explosion is raised by 1, plays OilTank and is removed
		// after half a second.
		GameObject Boom = ((GameObject) (Object.Instantiate(BoomEFF, transform.position, transform.rotation)));
		((Boom_Code) (Boom.GetComponent(typeof(Boom_Code)))).BOOMER = true;
		GameObject Explosion = ((GameObject) (Object.Instantiate(ExplosionEFF, transform.position, transform.rotation)));
		Explosion.transform.position = new Vector3(Explosion.transform.position.x, Explosion.transform.position.y + 1, Explosion.transform.position.z);
		((Animator) (Explosion.GetComponent(typeof(Animator)))).Play("OilTank");
		Object.Destroy(Explosion, 0.5f);
		Object.Destroy(gameObject);
	}
}
