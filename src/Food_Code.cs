/*
 * A pickup that Start turns into a hot dog or one of five ice cream sprites, after pinning its
 * height and caching the object named Alrilio and its Alrilio_Code. If the player touches it while
 * Code.SuckerCD is above zero, it is knocked away: PUNCHED is set and Update flies it off until it
 * is destroyed. Otherwise the player's Fuel rises by HealAmt, PlayerPrefs counters advance and the
 * item is destroyed. Before that it can spin down and, once STREET is set, home in on Alrilio.
 */
using UnityEngine;

[System.Serializable]
public class Food_Code : MonoBehaviour {

	public Alrilio_Code Code;

	public bool STREET;
	public GameObject Alrilio;
	/// <summary>
	/// Spin in degrees per second; Update lowers it by one per second and clamps it at 0.
	/// </summary>
	public float SpinAmt;
	public float HealAmt;
	public bool PUNCHED;
	/// <summary>
	/// Only the value "HotDog" matters; anything else makes this an ice cream, both for the sprite
	/// and for which counters are advanced.
	/// </summary>
	public string SpritePath;
	public Sprite HotDog;
	public Sprite Ice1;
	public Sprite Ice2;
	public Sprite Ice3;
	public Sprite Ice4;
	public Sprite Ice5;
	// Use this for initialization
	public void Start () {
		transform.position = new Vector3(transform.position.x, -0.5f, transform.position.z);

		Alrilio = GameObject.Find("Alrilio");

		Code = ((Alrilio_Code) (Alrilio.GetComponent(typeof(Alrilio_Code))));

		if (SpritePath == "HotDog") {
			((SpriteRenderer) (gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = HotDog;
			gameObject.name = "HotDog";
		}
		else {
			gameObject.name = "IceCream";

			// The integer overload excludes the upper bound, so rand is 0 to 4 and each ice cream
			// sprite is equally likely.
			int rand = Random.Range(0, 5);
			
			if (rand == 0) {
				((SpriteRenderer) (gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = Ice1;
			}
			else if (rand == 1) {
				((SpriteRenderer) (gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = Ice2;
			}
			else if (rand == 2) {
				((SpriteRenderer) (gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = Ice3;
			}
			else if (rand == 3) {
				((SpriteRenderer) (gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = Ice4;
			}
			else if (rand == 4) {
				((SpriteRenderer) (gameObject.GetComponent(typeof(SpriteRenderer)))).sprite = Ice5;
			}
		}
	}

	public void OnTriggerEnter (Collider coll) {
		if (coll.gameObject.tag == "Player") {
			if (!(Code.SuckerCD <= 0)) {
				PUNCHED = true;
				gameObject.tag = "Untagged";
				// Removing the collider stops a second trigger while the item flies away.
				Object.Destroy(collider);
				Code.Suckered(gameObject.name);
			}
			else {
				((Alrilio_Code) (coll.GetComponent(typeof(Alrilio_Code)))).Fuel = ((Alrilio_Code) (coll.GetComponent(typeof(Alrilio_Code)))).Fuel + HealAmt;
				Code.Food();
				if (SpritePath != "HotDog") {
					// The lifetime count stops at 1000, so the achievement sign appears only on
					// the pickup that brings it to exactly 1000.
					if (PlayerPrefs.GetInt("AIceCream") < 1000) {
						PlayerPrefs.SetInt("AIceCream", (PlayerPrefs.GetInt("AIceCream") + 1));
						if (PlayerPrefs.GetInt("AIceCream") == 1000) {
							GameObject AchievementSign = ((GameObject) (Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))))); 
							((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Tip.text = "SCREAM FOR ICE CREAM";
							object[] Icons = Resources.LoadAll("AchievementIcons");
							((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Icon.sprite = (Icons[15] as Sprite);
						}
					}
					// The daily mission counts only when its target key exists; the count stops at
					// the target and the coin reward is paid once, e.g. with target 5, count 4
					// becomes 5 and MRewardIceCream is added to Coin.
					if (PlayerPrefs.HasKey("MAmtIceCream")) {
						if (PlayerPrefs.GetInt("MCurIceCream") < PlayerPrefs.GetInt("MAmtIceCream")) {
							PlayerPrefs.SetInt("MCurIceCream", (PlayerPrefs.GetInt("MCurIceCream") + 1));
							if (PlayerPrefs.GetInt("MCurIceCream") >= PlayerPrefs.GetInt("MAmtIceCream")) {
								GameObject AchievementSign = ((GameObject) (Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))))); 
								((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Tip.text = "DAILY MISSION COMPLETE!";
								PlayerPrefs.SetInt("Coin", (PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardIceCream")));
							}
						}
					}
				}
				else {
					if (PlayerPrefs.GetInt("AHotDog") < 1000) {
						PlayerPrefs.SetInt("AHotDog", (PlayerPrefs.GetInt("AHotDog") + 1));
						if (PlayerPrefs.GetInt("AHotDog") >= 1000) {
							GameObject AchievementSign = ((GameObject) (Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))))); 
							((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Tip.text = "DOGGONE IT!";
							object[] Icons = Resources.LoadAll("AchievementIcons");
							((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Icon.sprite = (Icons[14] as Sprite);
						}
					}
					if (PlayerPrefs.HasKey("MAmtHotDog")) {
						if (PlayerPrefs.GetInt("MCurHotDog") < PlayerPrefs.GetInt("MAmtHotDog")) {
							PlayerPrefs.SetInt("MCurHotDog", (PlayerPrefs.GetInt("MCurHotDog") + 1));
							if (PlayerPrefs.GetInt("MCurHotDog") >= PlayerPrefs.GetInt("MAmtHotDog")) {
								GameObject AchievementSign = ((GameObject) (Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))))); 
								((AchievementSign_Code) (AchievementSign.GetComponent(typeof(AchievementSign_Code)))).Tip.text = "DAILY MISSION COMPLETE!";
								PlayerPrefs.SetInt("Coin", (PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("MRewardHotDog")));
							}
						}
					}
				}
				Object.Destroy(gameObject);
			}
		}
	}
	public void Update () {
		if (PUNCHED) {
			// Flies away at 20 units per second in z while growing 3 per second and spinning 360
			// degrees per second; from z 0 it reaches 20 and is destroyed after one second.
			if (!(transform.position.z >= 20)) {
				transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (20 * Time.deltaTime));
				transform.localScale = new Vector3(transform.localScale.x + (3 * Time.deltaTime), transform.localScale.y, transform.localScale.z);
				transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + (3 * Time.deltaTime), transform.localScale.z);
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + (360 * Time.deltaTime));
			}
			else {
				Object.Destroy(gameObject);
			}
		}
		else {
			// At or behind z -20 the item no longer spins or moves here.
			if (!(transform.position.z <= -20)) {
				if (SpinAmt > 0) {
					SpinAmt -= Time.deltaTime;
					if (SpinAmt < 0) {
						SpinAmt = 0;
					}
				}
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z + (SpinAmt * Time.deltaTime));
				if (STREET) {
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(Alrilio.transform.position.x, transform.position.y, Alrilio.transform.position.z), 30 * Time.deltaTime);
				}
				else if ((PlayerPrefs.GetInt("Wolf") == 1) && (Code.Pedal == Code.PedalB)) {
					float Dis = Vector3.Distance(transform.position, Alrilio.transform.position);
					if (!(Dis >= 2.5f)) {
						STREET = true;
					}
				}
			}
		}
	}
}
