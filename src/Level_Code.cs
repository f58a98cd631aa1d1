/*
 * Sets up one level run from the stage number stored in PlayerPrefs. Start spawns a title text
 * under the RGUI object and chooses one branch by stage number: adventure stages 1 to 20,
 * challenges 1001 to 1004, or endless for any other value. That branch writes road length, spawn
 * interval range, lane count and time limit into the shared Game_Code, and sets the per-kind
 * integer fields on this component. WordWrap breaks the branch's title into short lines, and
 * Game.StartGame runs only after all of these values are set.
 */
using UnityEngine;

[System.Serializable]
public class Level_Code : MonoBehaviour {
	
	/// <summary>
	/// Per-kind integers that each stage branch sets and this class never reads. A branch that
	/// skips a field leaves it at its earlier value, which is 0 unless the Inspector set something
	/// else.
	/// </summary>
	public int CarInt;
	public int RoadBlockInt;
	public int FoodInt;
	public int CatInt;
	public int DrunkInt;
	public int ManHoleInt;
	public int PoliceInt;
	public int OilTankInt;
	public int VodkaInt;
	/// <summary>
	/// Start uses this reference with no null check, so it must be assigned before the scene
	/// starts.
	/// </summary>
	public Game_Code Game;
	

	public virtual void Start () {
		
		// GetInt returns 0 when the key is missing, and 0 matches no listed stage, so a fresh
		// install falls through to the endless branch.
		int Stage = PlayerPrefs.GetInt("Stage");
		int World = PlayerPrefs.GetInt("World");
		
		// The title prefab is loaded from Resources on every Start and copies this object's
		// rotation.
		GameObject obj = (GameObject)Instantiate(Resources.Load ("System/ExpanderText",typeof(GameObject)),Vector3.zero,transform.rotation);
		// GameObject.Find returns null when no active object named RGUI exists, and the next line
		// would then throw.
		GameObject RGUI = GameObject.Find("RGUI");
		obj.transform.parent = RGUI.transform;
		obj.transform.localPosition = new Vector3(0,5,0);
		((TextMesh)obj.GetComponent(typeof(TextMesh))).anchor = TextAnchor.UpperRight;
		((TextMesh)obj.GetComponent(typeof(TextMesh))).fontSize = 80;
		((ExpanderText_Code)obj.GetComponent(typeof(ExpanderText_Code))).CD = 2;
		((ExpanderText_Code)obj.GetComponent(typeof(ExpanderText_Code))).EXPAND = false;
		// Ani stays null only until a branch runs, and every branch, including the final else,
		// assigns it before WordWrap reads it.
		string Ani = null;
		
		// A new array replaces any lanes from an earlier run, and every branch fills index 0 only.
		Game.LanesNum = new UnityScript.Lang.Array();
		
		//******************************ADVENTURE******************************
		if (Stage == 1)
		{
			Ani = "Stage 1: A New Hope";
			Game.RoadCount = 100;
			Game.RoadEnd = 40;
			Game.SpawnMin = 3.5f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 1;
			Game.TimeLeft = 20;
			// Adventure stages also save the world number: stages 1 to 4 save world 1, 5 to 8
			// world 2, 9 to 12 world 3, 13 to 16 world 4 and 17 to 20 world 5.
			PlayerPrefs.SetInt("World",1);
			
			CarInt = 1;
		}
		else if (Stage == 2)
		{
			Ani = "Stage 2: Trouble Arises";
			Game.RoadCount = 120;
			Game.RoadEnd = 40;
			Game.SpawnMin = 3.5f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 1;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",1);

			CarInt = 1;
		}
		else if (Stage == 3)
		{
			Ani = "Stage 3: A Close Shave";
			Game.RoadCount = 150;
			Game.RoadEnd = 50;
			Game.SpawnMin = 3.5f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 1;
			Game.TimeLeft = 25;
			PlayerPrefs.SetInt("World",1);
			
			CarInt = 1;
		}
		else if (Stage == 4)
		{
			Ani = "Stage 4: Stranger In Town";
			Game.RoadCount = 160;
			Game.RoadEnd = 50;
			Game.SpawnMin = 3f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 2;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",1);

			CarInt = 1;
			RoadBlockInt = 1;
		}
		else if (Stage == 5)
		{
			Ani = "Stage 5: You Scream I scream";
			Game.RoadCount = 170;
			Game.RoadEnd = 50;
			Game.SpawnMin = 3f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 2;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",2);

			CarInt = 1;
			RoadBlockInt = 1;
			FoodInt = 3;
		}
		else if (Stage == 6)
		{
			Ani = "Stage 6: A Chance Meeting";
			Game.RoadCount = 180;
			Game.RoadEnd = 50;
			Game.SpawnMin = 3f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 2;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",2);

			CarInt = 1;
			RoadBlockInt = 1;
			FoodInt = 1;
			CatInt = 2;
		}
		else if (Stage == 7)
		{
			Ani = "Stage 7: God Save The Cats";
			Game.RoadCount = 190;
			Game.RoadEnd = 50;
			Game.SpawnMin = 3f;
			Game.SpawnMax = 4f;
			Game.LanesNum[0] = 2;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",2);

			CarInt = 1;
			RoadBlockInt = 5;
			FoodInt = 1;
			CatInt = 5;
		}
		else if (Stage == 8)
		{
			Ani = "Stage 8: Don't Drink And Drive";
			Game.RoadCount = 200;
			Game.RoadEnd = 50;
			Game.SpawnMin = 5f;
			Game.SpawnMax = 5.5f;
			Game.LanesNum[0] = 3;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",2);

			CarInt = 1;
			RoadBlockInt = 1;
			FoodInt = 1;
			CatInt = 1;
			DrunkInt = 1;
		}
		else if (Stage == 9)
		{
			Ani = "Stage 9: Is Everyone Drunk?";
			Game.RoadCount = 220;
			Game.RoadEnd = 50;
			Game.SpawnMin = 5f;
			Game.SpawnMax = 5.5f;
			Game.LanesNum[0] = 3;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",3);
			
			CarInt = 1;
			RoadBlockInt = 1;
			FoodInt = 1;
			CatInt = 1;
			DrunkInt = 3;
		}
		else if (Stage == 10)
		{
			Ani = "Stage 10: A Hole In One";
			Game.RoadCount = 240;
			Game.RoadEnd = 50;
			Game.SpawnMin = 5f;
			Game.SpawnMax = 5.5f;
			Game.LanesNum[0] = 3;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",3);
			
			CarInt = 1;
			RoadBlockInt = 1;
			FoodInt = 1;
			CatInt = 1;
			DrunkInt = 5;
			ManHoleInt = 5;
		}
		else if (Stage == 11)
		{
			Ani = "Stage 11: Where's The Law When You Need Them";
			Game.RoadCount = 260;
			Game.RoadEnd = 60;
			Game.SpawnMin = 5f;
			Game.SpawnMax = 5.5f;
			Game.LanesNum[0] = 3;
			Game.TimeLeft = 25;
			PlayerPrefs.SetInt("World",3);
			
			// Stage 11 leaves CarInt, RoadBlockInt, CatInt and ManHoleInt unassigned, so they keep
			// their current values.
			FoodInt = 1;
			DrunkInt = 6;
		}
		else if (Stage == 12)
		{
			Ani = "Stage 12: Long Arm Of The Law";
			Game.RoadCount = 270;
			Game.RoadEnd = 60;
			Game.SpawnMin = 4.5f;
			Game.SpawnMax = 5f;
			Game.LanesNum[0] = 3;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",3);
			
			RoadBlockInt = 1;
			FoodInt = 1;
			DrunkInt = 5;
			ManHoleInt = 1;
			PoliceInt = 2;
		}
		else if (Stage == 13)
		{
			Ani = "Stage 13: Welcome To The Big City";
			Game.RoadCount = 280;
			Game.RoadEnd = 70;
			Game.SpawnMin = 4.4f;
			Game.SpawnMax = 4.9f;
			Game.LanesNum[0] = 4;
			Game.TimeLeft = 25;
			PlayerPrefs.SetInt("World",4);
			
			FoodInt = 1;
			CatInt = 1;
			CarInt = 4;
			DrunkInt = 1;
			RoadBlockInt = 1;
			ManHoleInt = 1;
			PoliceInt = 1;
		}
		else if (Stage == 14)
		{
			Ani = "Stage 14: Food Is Where The Heart Is";
			Game.RoadCount = 300;
			Game.RoadEnd = 70;
			Game.SpawnMin = 4.4f;
			Game.SpawnMax = 4.8f;
			Game.LanesNum[0] = 4;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",4);
			
			FoodInt = 3;
			CatInt = 1;
			CarInt = 1;
			DrunkInt = 1;
			RoadBlockInt = 1;
			ManHoleInt = 1;
			PoliceInt = 1;
		}
		else if (Stage == 15)
		{
			Ani = "Stage 15: Playing With The Big Boys";
			Game.RoadCount = 320;
			Game.RoadEnd = 70;
			Game.SpawnMin = 4.3f;
			Game.SpawnMax = 4.7f;
			Game.LanesNum[0] = 4;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",4);
			
			FoodInt = 1;
			CatInt = 1;
			CarInt = 1;
			DrunkInt = 1;
			RoadBlockInt = 1;
			ManHoleInt = 1;
			PoliceInt = 1;
			OilTankInt = 3;
		}
		else if (Stage == 16)
		{
			Ani = "Stage 16: Chaos And Mayhem";
			Game.RoadCount = 330;
			Game.RoadEnd = 80;
			Game.SpawnMin = 4.2f;
			Game.SpawnMax = 4.5f;
			Game.LanesNum[0] = 4;
			Game.TimeLeft = 20;
			PlayerPrefs.SetInt("World",4);
			
			FoodInt = 1;
			CatInt = 1;
			CarInt = 1;
			DrunkInt = 1;
			ManHoleInt = 1;
			PoliceInt = 5;
			OilTankInt = 10;
		}
		else if (Stage == 17)
		{
			Ani = "Stage 17: Skeletons in the Closet";
			Game.RoadCount = 350;
			Game.RoadEnd = 100;
			Game.SpawnMin = 5.5f;
			Game.SpawnMax = 6f;
			// Unity's integer Random.Range excludes its upper bound, so this picks 1 to 5 lanes.
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 30;
			PlayerPrefs.SetInt("World",5);
			
			FoodInt = 4;
			CatInt = 1;
			CarInt = 4;
			DrunkInt = 1;
			PoliceInt = 1;
			OilTankInt = 1;
			VodkaInt = 2;
		}
		else if (Stage == 18)
		{
			Ani = "Stage 18: The Truth Hurts";
			Game.RoadCount = 400;
			Game.RoadEnd = 100;
			Game.SpawnMin = 5f;
			Game.SpawnMax = 5.5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 30;
			PlayerPrefs.SetInt("World",5);
			
			FoodInt = 4;
			CatInt = 1;
			CarInt = 4;
			DrunkInt = 2;
			PoliceInt = 2;
			OilTankInt = 2;
			VodkaInt = 1;
		}
		else if (Stage == 19)
		{
			Ani = "Stage 19: Darkest Before the Dawn";
			Game.RoadCount = 500;
			Game.RoadEnd = 150;
			Game.SpawnMin = 4.5f;
			Game.SpawnMax = 5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 45;
			PlayerPrefs.SetInt("World",5);
			
			FoodInt = 3;
			CatInt = 1;
			CarInt = 4;
			DrunkInt = 3;
			PoliceInt = 2;
			OilTankInt = 2;
			VodkaInt = 1;
		}
		else if (Stage == 20)
		{
			Ani = "Stage 20: Closure";
			Game.RoadCount = 600;
			Game.RoadEnd = 200;
			Game.SpawnMin = 4f;
			Game.SpawnMax = 5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 45;
			PlayerPrefs.SetInt("World",5);
			
			FoodInt = 3;
			CatInt = 1;
			CarInt = 3;
			DrunkInt = 3;
			PoliceInt = 3;
			OilTankInt = 3;
			VodkaInt = 1;
		}
		//********************************CHALLENGES********************************
		else if (Stage == 1001)
		{
			Ani = "Challenge 1: Cat Got Your Tongue?";
			// Challenge road length is random with an exclusive upper bound, here 400 to 500.
			// Challenges do not write World, so the stored world from an earlier run stays in
			// place.
			Game.RoadCount = Random.Range(400,501);
			Game.RoadEnd = 100;
			Game.SpawnMin = 4f;
			Game.SpawnMax = 4.5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 30;
			CatInt = 1;
			DrunkInt = 1;
		}
		else if (Stage == 1002)
		{
			Ani = "Challenge 2: Dangerous Drunks";
			Game.RoadCount = Random.Range(300,401);
			Game.RoadEnd = 150;
			Game.SpawnMin = 4f;
			Game.SpawnMax = 5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 45;
			DrunkInt = 5;
			ManHoleInt = 1;
		}
		else if (Stage == 1003)
		{
			Ani = "Challenge 3: Rush Hour";
			Game.RoadCount = Random.Range(400,451);
			// Rush Hour has a long end value, the shortest spawn intervals (2 to 3) and a 100 time
			// limit.
			Game.RoadEnd = 350;
			Game.SpawnMin = 2f;
			Game.SpawnMax = 3f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 100;
			CarInt = 1;
		}
		else if (Stage == 1004)
		{
			Ani = "Challenge 4: Hotdog Heaven, Ice Cream Hell";
			Game.RoadCount = Random.Range(600,701);
			Game.RoadEnd = 100;
			Game.SpawnMin = 4f;
			Game.SpawnMax = 5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 30;
			FoodInt = 5;
			PoliceInt = 3;
			OilTankInt = 1;
		}
		else
		{
			// Any stage number not handled above lands here, including 0 and 9999.
			Ani = "Endless Stage: Keep Running...";
			Game.RoadCount = Random.Range(150,251);
			Game.RoadEnd = 50;
			Game.SpawnMin = 4.5f;
			Game.SpawnMax = 5f;
			Game.LanesNum[0] = Random.Range(1,6);
			Game.TimeLeft = 20;
			CarInt = 40;
			FoodInt = 10;
			CatInt = 5;
			DrunkInt = 5;
			ManHoleInt = 5;
			PoliceInt = 8;
			OilTankInt = 5;
			VodkaInt = 2;
			Game.LanesNum[0] = Random.Range(1,6);
			// Storing 9999 keeps later loads in this branch until something else changes Stage.
			PlayerPrefs.SetInt("Stage",9999);
			// The world is picked at random from 1 to 5 on each endless start.
			PlayerPrefs.SetInt("World",Random.Range(1,6));
		}
		
		((TextMesh)obj.GetComponent(typeof(TextMesh))).text = WordWrap(Ani);
		
		// The call comes last so that StartGame sees every value set by the chosen branch.
		Game.StartGame();

	}
	
	/// <summary>
	/// Wraps input into lines of at most 20 characters by greedy word packing. For "Stage 2:
	/// Trouble Arises", " Stage 2: Trouble" is 17 characters, and adding " Arises" makes 24, which
	/// is over 20, so the result is "Stage 2: Trouble" then "Arises".
	/// </summary>
	public virtual string WordWrap ( string input  ) {
		// Split always returns at least one element, so the loop body runs at least once and even
		// an empty input gives the result "".
		string[] words = input.Split(' ');
		string output= string.Empty;
		string wordWrap = string.Empty;
		int word = 0;

		while (word < words.Length) {
			// The candidate always adds a space. On the first line this gives a leading space that
			// counts toward the limit, so the first line holds at most 19 visible characters. For
			// example, " Stage 1: A New Hope" is exactly 20 and stays on one line.
			var check =  wordWrap + " " + words[word];
			
			if (check.Length > 20)  {
				output = output + wordWrap + "\n";
				// The new line starts with the bare word, so later lines carry no leading space. A
				// single word longer than the limit is never split.
				wordWrap = words[word];
			}
			else{
				wordWrap = check;
			}
			
		word++;}
		
		output = output + wordWrap;
		// This drops the first character, which is the first line's leading space. If the first
		// word alone exceeds 20, output instead begins with "\n", and that newline is what gets
		// removed.
		return output.Substring(1, output.Length-1);
	}
	
}
