/*
 * Holds a Road reference; its Start and Update do nothing.
 */
using UnityEngine;
[System.Serializable]
public class Endless_Code:MonoBehaviour
{
	public GameObject Road;
	public virtual void  Start ()
	{
	}
	
	public virtual void  Update ()
	{
	}
}
