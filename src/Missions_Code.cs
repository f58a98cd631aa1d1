/*
 * Generates three daily missions, stores them in PlayerPrefs, shows them on text meshes and plays
 * achievement signs one at a time. CreateMissions picks three distinct subjects into keys "M1" to
 * "M3" and, per subject, a target under "MAmt", a coin reward under "MReward" and progress under
 * "MCur"; UpdateMissions reads these back to fill the boxes and remove ticks. Each
 * AchievementSign_Code pushes itself into AchSigns in its Start, so this Start must have created
 * the array first; Update then animates only the front sign.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Missions_Code : MonoBehaviour
{
	/// <summary>
	/// Pool of subject names; entries are removed as they are used so no subject is picked twice.
	/// </summary>
	public Array SubjectArray;
	public TextMesh MissionBox1;
	public GameObject Tick1;
	public TextMesh Mission1Reward;
	
	public TextMesh MissionBox2;
	public GameObject Tick2;
	public TextMesh Mission2Reward;
	
	public TextMesh MissionBox3;
	public GameObject Tick3;
	public TextMesh Mission3Reward;
	
	public Array AchSigns;//an Array to store Achievement's Signs for messages along with queues.
	
	
#region DAILY MISSIONS	
	
	public void Start(){//initiate AchievementSigns Array
	AchSigns = new Array();	
	}
	public void CreateMissions(){//generates mission for player daily.
		// The pool is rebuilt with all fourteen subjects on every call, before any removals.
		SubjectArray = new Array(new string[]{"Coin","Cat","HotDog","IceCream","Car","DrunkCar","OilTanker","PoliceCar","RoadBlock","ManholeCover","Score","Dist","Boost","Graze"});
		var Subject="";
		
		
		// When earlier missions exist, their three subjects are dropped from the pool and their
		// keys deleted, so the new set shares no subject with the old one: 14 minus 3 leaves 11 to
		// draw from.
		if(PlayerPrefs.HasKey("M1"))
		{
		
			for(var j=1;j<4;j++){
				
				var k =0;
				
				Subject = PlayerPrefs.GetString("M"+j);
				
				
				
				
				// Linear search that leaves k at the index of the stored subject.
				for(k=0;k<SubjectArray.length;k++)
					{
					
						if((SubjectArray[k] as string)==Subject){
								break;
								//we got the index after the key.
							}
					}
					
				SubjectArray.RemoveAt(k);
				
				//erase the info in player preferences.
				//we need to erase the amount too
				PlayerPrefs.DeleteKey("MAmt"+Subject);
				// Reward and progress keys go with the target key, so no stale values remain for a
				// subject that is no longer active.
				PlayerPrefs.DeleteKey("MReward"+Subject);
				PlayerPrefs.DeleteKey("MCur"+Subject);
				
				
				
				
			}
		}
		
		
		for(var i=1;i<4;i++){
		
			
			// The integer Random.Range excludes its upper bound, so any index from 0 to length-1
			// can come up.
			var randomSub = Random.Range(0,SubjectArray.length);
			
			
			Subject = (string)SubjectArray[randomSub];
			
			PlayerPrefs.SetString("M"+i,Subject);
			
			
			// Removing the picked subject keeps the three missions distinct.
			SubjectArray.RemoveAt(randomSub);
			
			
			var SubAmt=0;
			var Reward=0;
			
			if(Subject=="Coin"){//100 coins
			
				SubAmt=100;
				// Reward is 2 to 20; for example 7 gives a target of 700 coins and a payout of 70.
				Reward=Random.Range(2,21);//2 to 20
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			
			}
			else if (Subject=="Cat"){//10 cats
			SubAmt=10;
				// For example Reward 3 gives a target of 30 cats and a payout of 30.
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			
			}
			else if (Subject=="HotDog"){//10 dogs
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="IceCream"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="Car"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="DrunkCar"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="OilTanker"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="PoliceCar"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="RoadBlock"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="ManholeCover"){
				SubAmt=10;
				Reward=Random.Range(2,6);//2 to 5
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="Score"){
				SubAmt=5000;
				// For example Reward 4 gives a target of 20000 points and a payout of 80.
				Reward=Random.Range(2,11);//2 to 10
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward);
				PlayerPrefs.SetInt("MReward"+Subject,Reward*20);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			}
			else if (Subject=="Dist"){
				
				SubAmt=200;
				Reward=Random.Range(5,26);//5 to 25
				// Distance is stored as a float, unlike most subjects, and UpdateMissions reads it
				// with GetFloat; Reward 10 gives 2000m and a payout of 100.
				PlayerPrefs.SetFloat("MAmt"+Subject,SubAmt*Reward);
				
				
				PlayerPrefs.SetInt("MReward"+Subject,Reward*10);
				
				PlayerPrefs.SetFloat("MCur"+Subject,0);
			}
			else if (Subject=="Boost"){
				
				SubAmt=100;
				Reward=Random.Range(2,11);//2 to 10
				// Also stored as a float; Reward 5 gives 500 meters and a payout of 100.
				PlayerPrefs.SetFloat("MAmt"+Subject,SubAmt*Reward*1);
				
				PlayerPrefs.SetInt("MReward"+Subject,Reward*20);
				
				PlayerPrefs.SetFloat("MCur"+Subject,0);//float for distance based only.
			
			}
			else if (Subject=="Graze"){//5
				SubAmt=5;
				// Reward is 2 to 4; for example 3 gives 15 grazes and a payout of 150.
				Reward=Random.Range(2,5);//2 to 4
				PlayerPrefs.SetInt("MAmt"+Subject,SubAmt*Reward*1);
				
				PlayerPrefs.SetInt("MReward"+Subject,Reward*50);
				
				PlayerPrefs.SetInt("MCur"+Subject,0);
			
			
			}
		
		}
		
		
	}
	
	
	/// <summary>
	/// For each slot, builds the mission sentence from the stored target, removes the tick when
	/// progress is still below target, and writes the wrapped sentence and reward to that slot's
	/// text meshes.
	/// </summary>
	public void UpdateMissions(){//Update status/value
		
		//load data for printing.
		for(var i=1;i<4;i++){
		//read player prefs and print it in one by one
		var mis = PlayerPrefs.GetString("M"+i);
		string sentence=null;
		
		if(mis=="Coin"){
			sentence = "Collect "+PlayerPrefs.GetInt("MAmt"+mis)+" Coins";
			}
		else if (mis=="Cat"){
			sentence = "Collect "+PlayerPrefs.GetInt("MAmt"+mis)+" Cats";
			}
		else if(mis=="HotDog"){
			sentence = "Collect "+PlayerPrefs.GetInt("MAmt"+mis)+" Hotdogs";
			
			}
		else if(mis=="IceCream"){
			sentence = "Collect "+PlayerPrefs.GetInt("MAmt"+mis)+" Ice Cream";
			}
		else if(mis=="Car"){
			sentence = "Punch "+PlayerPrefs.GetInt("MAmt"+mis)+" Cars";
			}
		else if(mis=="DrunkCar"){
			sentence = "Punch "+PlayerPrefs.GetInt("MAmt"+mis)+" Drunk Cars";
			}
		else if(mis=="OilTanker"){
			sentence = "Punch "+PlayerPrefs.GetInt("MAmt"+mis)+" Oil Tanks";
			}
		else if(mis=="PoliceCar"){
			sentence = "Punch "+PlayerPrefs.GetInt("MAmt"+mis)+" Police Cars";
			}
		else if(mis=="RoadBlock"){
			sentence = "Punch "+PlayerPrefs.GetInt("MAmt"+mis)+" Roadblocks";
			}
		else if(mis=="ManholeCover"){
			sentence = "Punch "+PlayerPrefs.GetInt("MAmt"+mis)+" Manhole Covers";
			}
		else if(mis=="Score"){
			sentence = "Obtain a total of "+PlayerPrefs.GetInt("MAmt"+mis)+" points";
			
			}
		else if(mis=="Dist"){
			sentence = "Clock a total of "+PlayerPrefs.GetFloat("MAmt"+mis)+"m distance";
			}
		else if(mis=="Boost"){
			sentence = "Continuously boost for "+PlayerPrefs.GetFloat("MAmt"+mis)+" meters";
			}
		else if(mis=="Graze"){
			sentence = "Perform "+PlayerPrefs.GetInt("MAmt"+mis)+" grazes (Close Shaves)";
			}
			
			
			
		
		// The integer test is tried first; when it is not positive, the code falls back to
		// comparing the float values, which is how Dist and Boost are stored.
		if(PlayerPrefs.GetInt("MAmt"+mis)>0){
		
			// A finished mission keeps its tick; an unfinished one has its tick object destroyed.
			if(PlayerPrefs.GetInt("MCur"+mis)<PlayerPrefs.GetInt("MAmt"+mis))
				{
					//mission not done
					//destroy tick
					if(i==1){
					
						Destroy(Tick1);
					}
					else if (i==2)
					{
					
						Destroy(Tick2);
					
					}
					else if (i==3){
						Destroy(Tick3);
					}
				
				}
		
		}
		else{
		
			if(PlayerPrefs.GetFloat("MCur"+mis)<PlayerPrefs.GetFloat("MAmt"+mis))
				{
					//mission not done
					//destroy tick
					if(i==1){
					
						Destroy(Tick1);
					}
					else if (i==2)
					{
					
						Destroy(Tick2);
					
					}
					else if (i==3){
						Destroy(Tick3);
					}
				
				}
		
		}
		
		if(i==1)
		{
			MissionBox1.text= WordWrap(sentence);
			// The reward key is rebuilt from the slot's stored subject, which is the same subject
			// held in mis.
			Mission1Reward.text= ""+PlayerPrefs.GetInt("MReward"+PlayerPrefs.GetString("M1")).ToString();
		
		
		}
		else if (i==2)
		{
			MissionBox2.text= WordWrap(sentence);
			Mission2Reward.text= ""+PlayerPrefs.GetInt("MReward"+PlayerPrefs.GetString("M2")).ToString();
		
		
		
		}
		else if (i==3)
		{
		MissionBox3.text= WordWrap(sentence);
		Mission3Reward.text= ""+PlayerPrefs.GetInt("MReward"+PlayerPrefs.GetString("M3")).ToString();
		
		
		}
		
		
	}//ends
		
		
		
		
	}
	
	
	//queue
	public void Update(){
		// Only the front sign moves each frame, so queued signs wait their turn.
		if(AchSigns.length>0){//0
			
			var ach = AchSigns[0] as GameObject;
			
			var A = ach.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code;
			
			// A sign that has risen above local y 5 has finished its animation and is dropped from
			// the queue, letting the next one start; the object itself is not destroyed here.
			if(ach.transform.localPosition.y>5)
				{
					AchSigns.RemoveAt(0);
				}
			else
				{
					
					A.Updator();
					
				}
			
			
		
		}
	
	}

	/// <summary>
	/// Greedy wrap to lines of at most 18 characters; a word that doesn't fit starts a new line.
	/// </summary>
	public string WordWrap(string input) //word wrap
	{
	
		var words = input.Split(" "[0]); //Splits the string into separate words in an Array based on " " breaks
		var line = string.Empty; //The string is empty, because there is no line yet
		var line2 = string.Empty;
		
		//Run through each word
		for(var x = 0;x<words.Length;x++)
		{
			
			
		
		
			// line2 starts empty, so the first temp begins with a space. For example "Collect 700
			// Coins" grows to " Collect 700 Coins", which is exactly 18 and so stays on one line.
			var temp = line2 + " " + words[x]; //Make a temp string so that we can analyze the length of the line if a new word was added		
				
			
			
			if(temp.Length > 18) //maximum width
			{
								
				
				// The finished line is appended to the output; the overflowing word starts the
				// next line without a leading space.
				line = line + line2 + "\n"; //We add in a new line to break up the line
											 //and we add in the latest word.
				line2 = words[x];
			}
			else //Adding the word is ok, so we just return the temp string with the latest added word
			{
								
				line2 = temp;
				
			}
			
		}
		
			line = line + line2;
			
			// Drops the single leading space carried by the first line.
			return line.Substring(1,line.Length-1); // Removes the first " " out of the string, and returns
		}
	
	

#endregion
	
}

/// <summary>
/// A sign that queues itself with Missions_Code, attaches to the main camera at a corner position,
/// and is driven by Updator: it slides down, waits CD seconds, then slides up.
/// </summary>
[System.Serializable]
public class AchievementSign_Code : MonoBehaviour{
	public TextMesh Tip;
	
	/// <summary>
	/// Seconds the sign rests at its lowest point before rising.
	/// </summary>
	public float CD;//countdown
	
	public SpriteRenderer Icon;
	public void Start(){
	
		
		
		var M = Camera.main.GetComponent(typeof(Missions_Code)) as Missions_Code;
		
		//update the queue.
		M.AchSigns.push(gameObject);
		
		Vector3 Size = Camera.main.ScreenToWorldPoint(new Vector2 (Screen.width, Screen.height));
		
		
		// With the camera at exactly y 16, x is set to 70% of the visible width and y to 5;
		// otherwise the top-right screen corner is made relative to the camera position.
		if(Camera.main.transform.position.y==16){//myview, offset nearby camera
			var XLength = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.pixelWidth, 0, 0)) - Camera.main.ScreenToWorldPoint(Vector3.zero);
			
			Size.x = (XLength.x/10)*7;
			Size.y = 5;
		}
		else{//no offset for size.x or Size.y
			Size.x-=Camera.main.transform.position.x;
			Size.y-=Camera.main.transform.position.y;
		}
		
		// Parenting to the camera makes the following positions local to it, so the sign follows
		// the view.
		transform.parent = Camera.main.transform;
		transform.localRotation = Quaternion.identity;
		
		var tmpPos = transform.localPosition;
		tmpPos.x = Size.x;
		transform.localPosition = tmpPos;
		tmpPos = transform.localPosition;
		tmpPos.y = Size.y;
		transform.localPosition = tmpPos;
		tmpPos = transform.localPosition;
		// z 1 places the sign just in front of the camera.
		tmpPos.z = 1;
		transform.localPosition = tmpPos;
	
	}
	/// <summary>
	/// Descends at 2 units per second to local y 2.5 and clamps there, counts CD down, then rises
	/// until y reaches 5, where Missions_Code removes it from the queue.
	/// </summary>
	public void Updator(){
		
			if(CD>0)//cooldown timer
				{
					if(transform.localPosition.y>2.5f)//going down
						{
							var tmpPos = transform.localPosition;
							// Dividing deltaTime by timeScale keeps the slide speed tied to real
							// time when the game is slowed or sped up.
							tmpPos.y-=2*(Time.deltaTime*(1/Time.timeScale));
							transform.localPosition = tmpPos;
							
							if(transform.localPosition.y<2.5f)
								{
									tmpPos = transform.localPosition;
									tmpPos.y = 2.5f;
									transform.localPosition = tmpPos;
								}
							
						}
					else{
						// The countdown runs only once the sign has reached its resting height.
						CD-=Time.deltaTime*(1/Time.timeScale);
						
						}
				}
			else if(transform.localPosition.y<5){//going up
			
					var tmpPos = transform.localPosition;
					tmpPos.y+=2*(Time.deltaTime*(1/Time.timeScale));
					transform.localPosition = tmpPos;
			
				}
			
			
			
			
		
		}

	
	

}
