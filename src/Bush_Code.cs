/*
 * Gives this object a random sprite when it starts, chosen from a pool set by the saved "World"
 * preference. Each of worlds 1 to 4 has its own bush sprites, and Flower1 and Flower2 are added to
 * every pool. All entries in a pool are equally likely. Any other world value leaves the sprite
 * the SpriteRenderer already had.
 */
using UnityEngine;

[System.Serializable]
public class Bush_Code : MonoBehaviour
{
/// <summary>
/// The two flower sprites are shared by every world's pool and always take its last two indices.
/// </summary>
public Sprite Flower1;
public Sprite Flower2;
/// <summary>
/// The digit after "Bush" matches the world branch that uses the sprite; Bush11 to Bush17 are read
/// only when World is 1.
/// </summary>
public Sprite Bush11;
public Sprite Bush12;
public Sprite Bush13;
public Sprite Bush14;
public Sprite Bush15;
public Sprite Bush16;
public Sprite Bush17;
public Sprite Bush21;
public Sprite Bush22;
public Sprite Bush23;
public Sprite Bush24;
public Sprite Bush25;
public Sprite Bush26;
public Sprite Bush27;
public Sprite Bush28;
public Sprite Bush29;
public Sprite Bush211;
public Sprite Bush212;
public Sprite Bush213;
public Sprite Bush214;
public Sprite Bush215;
public Sprite Bush31;
public Sprite Bush32;
public Sprite Bush33;
public Sprite Bush34;
public Sprite Bush35;
public Sprite Bush36;
public Sprite Bush37;
public Sprite Bush38;
public Sprite Bush41;
public Sprite Bush42;
public Sprite Bush43;
public Sprite Bush44;
public Sprite Bush45;

public virtual void Start ()
{
	int R=0;
	
	// GetInt returns 0 when the key is missing. That matches no branch below, so the object keeps
	// its sprite.
	int WorldNum = PlayerPrefs.GetInt("World");
	
	if(WorldNum==1)
	{
		// The integer overload of Random.Range excludes its maximum, so R runs from 0 to 8. That
		// covers seven bushes plus two flowers, each with a 1 in 9 chance.
		R = Random.Range(0,9);
		if(R==0) GetComponent<SpriteRenderer>().sprite=Bush11;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Bush12;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Bush13;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Bush14;
		else if(R==4) GetComponent<SpriteRenderer>().sprite=Bush15;
		else if(R==5) GetComponent<SpriteRenderer>().sprite=Bush16;
		else if(R==6) GetComponent<SpriteRenderer>().sprite=Bush17;
		else if(R==7) GetComponent<SpriteRenderer>().sprite=Flower1;
		else if(R==8) GetComponent<SpriteRenderer>().sprite=Flower2;
	}
	else if(WorldNum==2)
	{
		// R runs from 0 to 15, giving fourteen bush sprites at indices 0 to 13 and the flowers at
		// 14 and 15.
		R = Random.Range(0,16);
		if(R==0) GetComponent<SpriteRenderer>().sprite=Bush21;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Bush22;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Bush23;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Bush24;
		else if(R==4) GetComponent<SpriteRenderer>().sprite=Bush25;
		else if(R==5) GetComponent<SpriteRenderer>().sprite=Bush26;
		else if(R==6) GetComponent<SpriteRenderer>().sprite=Bush27;
		else if(R==7) GetComponent<SpriteRenderer>().sprite=Bush28;
		else if(R==8) GetComponent<SpriteRenderer>().sprite=Bush29;
		else if(R==9) GetComponent<SpriteRenderer>().sprite=Bush211;
		else if(R==10) GetComponent<SpriteRenderer>().sprite=Bush212;
		else if(R==11) GetComponent<SpriteRenderer>().sprite=Bush213;
		else if(R==12) GetComponent<SpriteRenderer>().sprite=Bush214;
		else if(R==13) GetComponent<SpriteRenderer>().sprite=Bush215;
		else if(R==14) GetComponent<SpriteRenderer>().sprite=Flower1;
		else if(R==15) GetComponent<SpriteRenderer>().sprite=Flower2;
	}
	else if(WorldNum==3)
	{
		// R runs from 0 to 9, giving eight bushes and the two flowers, so a flower appears 2 times
		// in 10.
		R = Random.Range(0,10);
		if(R==0) GetComponent<SpriteRenderer>().sprite=Bush31;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Bush32;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Bush33;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Bush34;
		else if(R==4) GetComponent<SpriteRenderer>().sprite=Bush35;
		else if(R==5) GetComponent<SpriteRenderer>().sprite=Bush36;
		else if(R==6) GetComponent<SpriteRenderer>().sprite=Bush37;
		else if(R==7) GetComponent<SpriteRenderer>().sprite=Bush38;
		else if(R==8) GetComponent<SpriteRenderer>().sprite=Flower1;
		else if(R==9) GetComponent<SpriteRenderer>().sprite=Flower2;
	}
	else if(WorldNum==4)
	{
		// R runs from 0 to 6: five bushes and two flowers. In this world a flower is picked 2
		// times in 7, the highest flower share of any pool.
		R = Random.Range(0,7);
		if(R==0) GetComponent<SpriteRenderer>().sprite=Bush41;
		else if(R==1) GetComponent<SpriteRenderer>().sprite=Bush42;
		else if(R==2) GetComponent<SpriteRenderer>().sprite=Bush43;
		else if(R==3) GetComponent<SpriteRenderer>().sprite=Bush44;
		else if(R==4) GetComponent<SpriteRenderer>().sprite=Bush45;
		else if(R==5) GetComponent<SpriteRenderer>().sprite=Flower1;
		else if(R==6) GetComponent<SpriteRenderer>().sprite=Flower2;
	}
}
}
