/*
 * Builds a road junction and runs its traffic lights. On start it reads a lane half-width from the
 * last entry of Game_Code.LanesNum on "TheEye". It lays three rows of blocks from x -12 to 13,
 * places the two light objects just outside the lanes, and lines up parked cars facing opposite
 * ways on two rows. In the shop stage it switches the saved world one frame later. Each frame it
 * turns the lights yellow, then red, from Code.TimeLeft, and while red it sends car pairs in from
 * both edges. The junction destroys itself once it is behind z -20.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Junction_Code : MonoBehaviour
{
/// <summary>
/// This countdown, in seconds, runs until the next car pair may spawn while the lights are red.
/// </summary>
public float CarCD;
public GameObject Junction1;
public GameObject Junction2;
public GameObject DirtBlockEFF;
public GameObject GrassBlockEFF;
public GameObject CarEFF;
public Sprite GreenLight;
public Sprite YellowLight;
public Sprite RedLight;
/// <summary>
/// Holds "YELLOW", "RED" or whatever was set in the inspector. Update compares against it so each
/// light change is applied once.
/// </summary>
public string STATE;
public Game_Code Code;

public virtual IEnumerator Start ()
{
	gameObject.name = "Junction";	
	
	Code = GameObject.Find("TheEye").GetComponent<Game_Code>();
	GameObject BlockType = null;
	// Lane is the half-width of the open area: x from -Lane to Lane.
	int Lane = System.Convert.ToInt32(Code.LanesNum[Code.LanesNum.length -1]);

	// i takes the values 0, -1 and -2, giving rows at z, z-1 and z-2 relative to the junction.
	for(int i=0;i>-3;i--)
	{
		for(int j=-12;j<=13;j++)
		{
			// In C# each else binds to the nearest if. So only the back row turns to grass outside
			// the lanes, and the other two rows stay dirt. For example, with Lane 3, x from -12 to
			// -4 and from 4 to 13 becomes grass.
			if(i==-2)
				if(j<-Lane || j>Lane)
					BlockType = GrassBlockEFF;
				else
					BlockType = DirtBlockEFF;
			else
				BlockType = DirtBlockEFF;
				
			// The check skips spawning when the chosen prefab field is unassigned.
			if(BlockType!=null)
			{
				GameObject Road = (GameObject)Instantiate(BlockType,new Vector3(j,0,i+transform.position.z),BlockType.transform.rotation);
			
				if(BlockType == DirtBlockEFF)
				{
					Vector3 scale = Road.transform.localScale;
					// The dirt block is mirrored horizontally by negating its x scale.
					scale.x *=-1;
					Road.transform.localScale = scale;
					// j%2 is 0 for even j, including negative values, and -1 for negative odd j.
					// Tinting only even columns to 70% grey therefore alternates stripes across
					// the whole row.
					if(j%2==0)
						Road.GetComponent<SpriteRenderer>().color = new Color(0.7f,0.7f,0.7f);
				}
				else if(BlockType == GrassBlockEFF)
					Road.GetComponent<Grass_Code>().LaneNum = Lane;
			}
		}
	}
	
	Vector3 pos1 = Junction1.transform.localPosition;
	// The lights sit one unit outside the lanes; with Lane 3 they are at -4 and 4.
	pos1.x = -Lane-1;
	Junction1.transform.localPosition = pos1;
	Vector3 pos2 = Junction2.transform.localPosition;
	pos2.x = Lane+1;
	Junction2.transform.localPosition = pos2;
	

	GameObject car;
	// Parked cars fill the front row from x = -Lane-1 down to -12, all heading +1. With Lane 3
	// that is 9 cars. The next loop mirrors this on the row behind, heading -1.
	for(int i = -Lane-1; i > -13;i--)
	{
		car = (GameObject)Instantiate(CarEFF,new Vector3(i,-1,transform.position.z),CarEFF.transform.rotation);
		car.name = "CarJ";
		car.GetComponent<CarJ_Code>().Dir = 1;
	}
		
	for(int i = Lane+1; i < 13;i++)
	{
		car = (GameObject)Instantiate(CarEFF,new Vector3(i,-1,transform.position.z-1),CarEFF.transform.rotation);
		car.name = "CarJ";
		car.GetComponent<CarJ_Code>().Dir = -1;
	}
		
	// Waiting one frame means the world change below comes after the blocks spawned above have
	// started with the current world.
	yield return null;
	//This is for the shop/generator in the character selection screen, it picks a random world
	if(PlayerPrefs.GetInt("Stage")==9999)
	{
		int curWorld = PlayerPrefs.GetInt("World");
		// Range(1,6) yields 1 to 5. The loop rerolls until the new world differs from the current
		// one.
		int newWorld = Random.Range(1,6);
		while(curWorld == newWorld)
		{
			newWorld = Random.Range(1,6);
		}
		PlayerPrefs.SetInt("World",newWorld);
	}
	

}

public virtual void Update()
{

	// Once the junction's z is -20 or lower, the else branch destroys it.
	if(transform.position.z > -20)
	{
		// The light turns yellow while 0 < TimeLeft < 1 and red only when TimeLeft is exactly 0.
		if(STATE != "YELLOW" && Code.TimeLeft < 1 && Code.TimeLeft >0 )
		{

			STATE = "YELLOW";
			Junction1.GetComponent<SpriteRenderer>().sprite = YellowLight;
			Junction2.GetComponent<SpriteRenderer>().sprite = YellowLight;
		}
		else if(STATE != "RED" && Code.TimeLeft ==0 )
		{

			STATE = "RED";
			Junction1.GetComponent<SpriteRenderer>().sprite = RedLight;
			Junction2.GetComponent<SpriteRenderer>().sprite = RedLight;
		}
		if(STATE == "RED")
		{
			//cars
			if(CarCD <= 0)
			{
				// The countdown stays at or below zero until TimeLeft is exactly 0 again.
				if(Code.TimeLeft == 0)
				{


					GameObject car;
					car = (GameObject)Instantiate(CarEFF,new Vector3(-13,-1,transform.position.z),CarEFF.transform.rotation);
					car.GetComponent<CarJ_Code>().Dir = 1;
					// Instantiate appends "(Clone)", which is seven characters, so this restores
					// the prefab's name. The same happens for the second car.
					car.name = car.name.Substring(0,car.name.Length-7);

					car = (GameObject)Instantiate(CarEFF,new Vector3(13,-1,transform.position.z-1),CarEFF.transform.rotation);
					car.GetComponent<CarJ_Code>().Dir = -1;
					car.name = car.name.Substring(0,car.name.Length-7);

					// Adding 0.5 rather than assigning it keeps leftover negative time. Pairs
					// therefore average one per half second.
					CarCD +=0.5f;

				}
			}
			else
				CarCD -= Time.deltaTime;
		}
	}
	else
		Destroy(gameObject);
}
}
