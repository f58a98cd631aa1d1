/*
 * Gives a grass tile a random sprite on start, one of four for the saved world 1 to 5. For worlds
 * other than 5, tiles lying outside a band around the lanes get a one in three chance to spawn a
 * copy of EFF. The copy takes this tile's x and z but keeps EFF's own height. Junction_Code sets
 * LaneNum right after instantiating the tile. Unity defers Start, so the band check here sees that
 * value.
 */
using UnityEngine;


[System.Serializable]
public class Grass_Code : MonoBehaviour
{
/// <summary>
/// This is the lane half-width that bounds the band with no spawning; it stays 0 unless a spawner
/// sets it.
/// </summary>
public int LaneNum;
public Sprite Grass11;
public Sprite Grass12;
public Sprite Grass13;
public Sprite Grass14;
public Sprite Grass21;
public Sprite Grass22;
public Sprite Grass23;
public Sprite Grass24;
public Sprite Grass31;
public Sprite Grass32;
public Sprite Grass33;
public Sprite Grass34;
public Sprite Grass41;
public Sprite Grass42;
public Sprite Grass43;
public Sprite Grass44;
public Sprite Grass51;
public Sprite Grass52;
public Sprite Grass53;
public Sprite Grass54;
public GameObject EFF;
public virtual void Start ()
{
	int WorldNum = PlayerPrefs.GetInt("World");
	
	// One roll from 0 to 3 serves whichever world block matches below.
	int R = Random.Range(0,4);
	
	if(WorldNum == 1)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Grass11;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Grass12;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Grass13;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Grass14;
	}
	
	if(WorldNum == 2)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Grass21;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Grass22;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Grass23;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Grass24;
	}
	
	if(WorldNum == 3)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Grass31;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Grass32;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Grass33;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Grass34;
	}
	
	if(WorldNum == 4)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Grass41;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Grass42;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Grass43;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Grass44;
	}
	
	if(WorldNum == 5)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Grass51;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Grass52;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Grass53;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Grass54;
	}
	
	// World 5 tiles never spawn EFF, and world values outside 1 to 5 can still spawn it.
	if(WorldNum != 5)
	{
		// Tiles with x from -LaneNum to LaneNum+2 return early. For example, with LaneNum 3, x
		// from -3 to 5 spawns nothing.
		if(transform.position.x <= LaneNum +2 && transform.position.x >= -LaneNum)
			return;
		// R is rolled again from 0 to 2, so only the value 1 spawns an effect: a one in three
		// chance.
		R = Random.Range(0,3);
		if(R == 1)
			Instantiate(EFF,new Vector3(transform.position.x,EFF.transform.position.y,transform.position.z),transform.rotation);
	}
}
}
