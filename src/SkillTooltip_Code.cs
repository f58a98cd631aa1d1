/*
 * Drives one skill icon in the skill menu and the tooltip whose name records which skill opened
 * it. Clicking the icon while the menu state is Skills opens the tooltip, names it after this
 * skill and switches the state to Skilling. Update then acts only for the matching icon and
 * handles its buy and cancel buttons. Ownership and skill points live in PlayerPrefs, and both
 * buying and cancelling return the state to Skills.
 */
using UnityEngine;

[System.Serializable]
public class SkillTooltip_Code : MonoBehaviour {
	public TextMesh Tip;
	public TextMesh SkillPointBox;
	public string Skill;
	public string SkillTip;
	public TextMesh Title;
	public GameObject Tooltip;
	public SpriteRenderer TooltipIcon;
	public Sprite OnIcon;
	public Sprite OffIcon;
	public GameObject YesBtn;
	public GameObject BackBtn;
	public SpriteRenderer BackGround;
	public virtual void Start () { UpdateIcon(); }
	public virtual void UpdateIcon () {
		// A stored value of 1 means the skill is owned; a key that was never set reads as 0.
		if (PlayerPrefs.GetInt(Skill) == 1)
			(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OnIcon;
		else (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OffIcon;
	}
	public virtual void UpdateText() {
		if (Skill == "Greed") Title.text = "GREED IS GOOD";
		else if (Skill == "Haste") Title.text = "HASTE MAKES WASTE";
		else if (Skill == "Midas") Title.text = "MIDAS TOUCH";
		else if (Skill == "Wolf") Title.text = "WOLF OF WALL STREET";
		else if (Skill == "Jugger") Title.text = "I AM THE JUGGERNAUT";
		Tip.text = WordWrap(SkillTip);
		TooltipIcon.sprite = (gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite;
	}
	public virtual void Update() {
		// Only the icon whose skill the tooltip is named after reacts, so the other icons ignore
		// the click.
		if (Tooltip.name == Skill && Input.GetMouseButtonUp(0)) {
			GameObject clicked = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit; 
			// The clicked object is the first collider hit by a ray through the mouse position.
			if (Physics.Raycast(ray, out hit)) clicked = hit.transform.gameObject;
			if (clicked != null) {
				if (clicked == YesBtn) Buy();
				else if (clicked.name == "NoBuy") {
					Tooltip.SetActive(false);
					// Clearing the name stops every icon's Update from handling clicks until the
					// tooltip is opened again.
					Tooltip.name = "";
					if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUINo", typeof(AudioClip)) as AudioClip, transform.position);
					(Camera.main.GetComponent(typeof(Menu_Code)) as Menu_Code).STATE = "Skills";
					// Puts the back button back at y -4 after OnMouseUp moved it to -10 while the
					// tooltip was open.
					BackBtn.transform.localPosition = new Vector3(BackBtn.transform.localPosition.x, -4, BackBtn.transform.localPosition.z);
				}
			}
		}
	}
	/// <summary>
	/// Breaks text into lines of at most 25 characters, though a single longer word still gets a
	/// line of its own. The first line is built with a leading space, which the final Substring
	/// removes. For example, "aa bb" becomes " aa", then " aa bb", and is returned as "aa bb".
	/// </summary>
	public virtual string WordWrap(string input) {
		string[] words = input.Split(" "[0]);
		string newText = "";
		string testLine = "";
		string space = " ";
		foreach(string word in words) {
			string candidate = testLine + space + word;
			// If the first word already overflows, newText becomes a lone newline, and the final
			// Substring drops it.
			if(candidate.Length > 25) {
				newText = newText + testLine + "\n";
				testLine = word;
			} 
			else {
				testLine = candidate;
			}
		}
		newText += testLine;
		return newText.Substring(1, newText.Length-1);
	}
	public virtual void OnMouseUp() {
		if ((Camera.main.GetComponent(typeof(Menu_Code)) as Menu_Code).STATE == "Skills") {
			Tooltip.SetActive(true);
			Tooltip.name = Skill;
			UpdateText();
			YesBtn.SetActive(true);
			// The buy button is hidden when the skill is already owned or no points remain.
			// Otherwise Midas needs Greed, Jugger needs Haste, and Wolf needs either Greed or
			// Haste.
			if (PlayerPrefs.GetInt(Skill) == 1 || PlayerPrefs.GetInt("SkillPoint") == 0) YesBtn.SetActive(false);
			else if (Skill == "Midas") { if (PlayerPrefs.GetInt("Greed") == 0) YesBtn.SetActive(false); }
			else if (Skill == "Jugger") { if (PlayerPrefs.GetInt("Haste") == 0) YesBtn.SetActive(false); }
			else if (Skill == "Wolf") { if (PlayerPrefs.GetInt("Greed") == 0 && PlayerPrefs.GetInt("Haste") == 0) YesBtn.SetActive(false); }
			BackBtn.transform.localPosition = new Vector3(BackBtn.transform.localPosition.x, -10, BackBtn.transform.localPosition.z);
			if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes", typeof(AudioClip)) as AudioClip, transform.position);
			(Camera.main.GetComponent(typeof(Menu_Code)) as Menu_Code).STATE = "Skilling";
		}
	}
	public virtual void Buy() {
		PlayerPrefs.SetInt(Skill, 1);
		(gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = OnIcon;
		// Spends one point and shows the new total; the buy button only appears while SkillPoint
		// is not 0.
		PlayerPrefs.SetInt("SkillPoint", PlayerPrefs.GetInt("SkillPoint")-1);
		SkillPointBox.text = PlayerPrefs.GetInt("SkillPoint").ToString();
		if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/GUIYes", typeof(AudioClip)) as AudioClip, transform.position);
		// The ASkill flag grants this achievement once, on the first purchase of Midas, Wolf or
		// Jugger.
		if (PlayerPrefs.GetInt("ASkill") == 0)
			if (Skill == "Midas" || Skill == "Wolf" || Skill == "Jugger") {
				PlayerPrefs.SetInt("ASkill", 1);
				GameObject Sign = Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
				(Sign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text = "KING OF THE HILL";
				Object[] icons = Resources.LoadAll("AchievementIcons");
				(Sign.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Icon.sprite = icons[4] as Sprite;
			}
		Tooltip.SetActive(false);
		(Camera.main.GetComponent(typeof(Menu_Code)) as Menu_Code).STATE = "Skills";
		BackBtn.transform.localPosition = new Vector3(BackBtn.transform.localPosition.x, -4, BackBtn.transform.localPosition.z);
	}
}
