using UnityEngine;

[System.Serializable]
public class Unit_Code : MonoBehaviour
{
	public string Type;
	
	public bool DEAD = false;
	public string STATE;
	public bool PUNCHED = false;
	
	public float Speed;
	public float OffSetY;
	
	public bool AVOID = false;//to drunk car
	public float TargetX;//target lane
	
	public Game_Code Code;
	
	public int LaneNum;
	public bool JUNCTION = false;	
	/// <summary>
	/// Puts the unit at y = -OffSetY and starts TargetX at the current x. Junction units skip the
	/// lane lookup, and Code is not fetched here for them.
	/// </summary>
	public void Start()//start position of unit
	{
		var tmpPost = transform.position;
		tmpPost.y = -OffSetY;
		transform.position = tmpPost;
		
		TargetX = transform.position.x;//init state
		//load game scripts
		if(!JUNCTION){
		Code = (Camera.main.GetComponent(typeof(Game_Code)) as Game_Code);
		
			
		//find out our lane based on lane limit, compared our position and find out the Range within its limit
		if(Code.LanesPos.length>0){
			// Each limit at or below z sets LaneNum from the next LanesNum entry. The first limit
			// above z sets it from its own entry and stops. LanesNum therefore needs one more
			// entry than LanesPos. Example: LanesPos [0,10] and LanesNum [1,2,3] give 2 at z 5 and
			// 3 at z 12.
			for(var i=0;i<Code.LanesPos.length;i++)
			{
				var limit = System.Convert.ToSingle(Code.LanesPos[i]);
				//we may ignore calculation for z positive for now
				if(transform.position.z>=limit)//in range
				{
					
					LaneNum = System.Convert.ToInt32(Code.LanesNum[i+1]);//1 1 1 2 means 0 1 1(2 for 2 lane if we start from 2.[target]) 
					//so that leftmost (2) is ignored.
					
				}
				else if (transform.position.z<limit)
				{
					LaneNum = System.Convert.ToInt32(Code.LanesNum[i]);//1 1 1 2
					break;
				}
			
			
			}
		}
		else{//if only 1 during a junction.
		// With no limits, the first LanesNum entry holds for the whole road.
		LaneNum = System.Convert.ToInt32(Code.LanesNum[0]);
		}
		
		
		}
		//else do nothing, or follow the default
		
	}
	/// <summary>
	/// Code is used here only for non-junction units, the ones that fetched it in Start.
	/// </summary>
	public void Update(){
	//keep track of state and method here.
			if(!JUNCTION)
			{
				//live update of cars
				//this follows the same method as above but here performs live updating for lane recognition
				if(Code.LanesPos.length>0){
				
					// Unlike Start, the lane is recomputed only within 3 units of a limit. Only
					// the first such limit counts, because of the break below.
					for(var i=0;i<Code.LanesPos.length;i++)
					{
						var limit = System.Convert.ToSingle(Code.LanesPos[i]);
						//we may ignore calculation for z positive for now
						//calculate distance from limit
						
						var distance = Mathf.Abs(transform.position.z-limit);
						//note 3 is the distance from unit marking position to feet. limit depends on your prefab.
						//don't forget feet is 3 from floor. 0 to 3  <--0,0,0 to 3(floory) . the pivot and ontop the lane is y=3
						
						if(distance<3)//if the current distance is lower than lane move width
							{
								
								//update the lane number
							if(transform.position.z>=limit)//in range
								{
									
									LaneNum = System.Convert.ToInt32(Code.LanesNum[i+1]);//1 1 1 2 means 0 1 1(2 for 2 lane if we start from 2.[target]) 
									//so that leftmost (2) is ignored.
									
								}
								else if (transform.position.z<limit)
								{
									LaneNum = System.Convert.ToInt32(Code.LanesNum[i]);//1 1 1 2
								}
								
								
								//find once
								if(TargetX>LaneNum || TargetX<-LaneNum){//no longer on road
									//set drunk cars and police cars to ignore obstacle/units.
									if(Type=="DrunkCar" || Type == "PoliceCar"){
										
										// A TargetX outside -LaneNum..LaneNum is off the road.
										// Drunk and police cars keep going with AVOID set.
										AVOID = true;
									
									
									}
									else{//fall to ground
										// Any other type is marked DEAD.
										DEAD = true;
									
									}
								
								
								}
								
								
							break;//stop once found.
								
							}
						
					}
				
				}
				
			
			}
		if(STATE=="Punched" || STATE == "Suckered")
			{
				// PUNCHED makes the mission count happen once per unit, however long the state
				// lasts.
				if(!PUNCHED)//checking once
				{
					
					PUNCHED=true;
					var NAME = gameObject.name;
					
					// Mission keys are per object name. MAmt is the target, MCur the progress and
					// MReward the coins. Progress counts only while below the target. Example:
					// MAmtCar 1 and MCurCar 0 become MCurCar 1.
					if(PlayerPrefs.HasKey("MAmt"+NAME)&&PlayerPrefs.GetInt("MCur"+NAME)<PlayerPrefs.GetInt("MAmt"+NAME))
						{
						//update player prefs
						
						PlayerPrefs.SetInt("MCur"+NAME,(PlayerPrefs.GetInt("MCur"+NAME)+1));
						
						// Reached on the step that meets the target, so the reward is paid once.
						// It is added to Coin.
						if(PlayerPrefs.GetInt("MCur"+NAME)>=PlayerPrefs.GetInt("MAmt"+NAME))
							{
								//generate achievement
								
								var Ach = Object.Instantiate(Resources.Load("System/AchievementSign", typeof(GameObject))) as GameObject;
								
								(Ach.GetComponent(typeof(AchievementSign_Code)) as AchievementSign_Code).Tip.text
								= "DAILY MISSION COMPLETE!";
								
								//if missions complete, add coins.
								PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin")+PlayerPrefs.GetInt("MReward"+NAME));
							}
						
						}
				}
				
		
			}
	}//Update

}
