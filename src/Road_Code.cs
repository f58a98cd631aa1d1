/*
 * Gives a road tile a random sprite on start, one of four for the saved world 1 to 5. Any other
 * world value, including the 0 that GetInt returns when the key is missing, leaves the prefab's
 * sprite in place.
 */
using UnityEngine;

[System.Serializable]
public class Road_Code : MonoBehaviour
{
/// <summary>
/// Road11 to Road54 follow the same pattern as the grass tiles: the first digit is the world and
/// the second is the variant from 1 to 4.
/// </summary>
public Sprite Road11;
public Sprite Road12;
public Sprite Road13;
public Sprite Road14;
public Sprite Road21;
public Sprite Road22;
public Sprite Road23;
public Sprite Road24;
public Sprite Road31;
public Sprite Road32;
public Sprite Road33;
public Sprite Road34;
public Sprite Road41;
public Sprite Road42;
public Sprite Road43;
public Sprite Road44;
public Sprite Road51;
public Sprite Road52;
public Sprite Road53;
public Sprite Road54;

public virtual void Start ()
{
	// The roll runs from 0 to 3 because the maximum is excluded, giving each variant a 1 in 4
	// chance. One roll serves whichever world matches.
	int R = Random.Range(0,4);
	
	int WorldNum = PlayerPrefs.GetInt("World");
	
	// The world checks are separate ifs rather than else-ifs, so every check runs, but at most one
	// can match.
	if(WorldNum == 1)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Road11;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Road12;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Road13;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Road14;
	}
	
	if(WorldNum == 2)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Road21;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Road22;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Road23;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Road24;
	}
	
	if(WorldNum == 3)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Road31;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Road32;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Road33;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Road34;
	}
	
	if(WorldNum == 4)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Road41;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Road42;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Road43;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Road44;
	}
	
	if(WorldNum == 5)
	{
		if(R==0) GetComponent<SpriteRenderer>().sprite=Road51;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Road52;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Road53;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Road54;
	}
}
}
