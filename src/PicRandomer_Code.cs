/*
 * Sets the sprite on start to the Resources asset named SpritePath followed by a random number
 * from 1 to PathMax.
 */
using UnityEngine;

[System.Serializable]
public class PicRandomer_Code : MonoBehaviour
{
public string SpritePath;
public int PathMax;

public virtual void Start()
{
	print("ello "+this.gameObject.name);
	int RandomPath = Random.Range(1, PathMax+1);  
	GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(SpritePath+RandomPath);
}
}
