/*
 * Restart sets the Alrilio object's state to Starting, plays its Respawn animation and returns
 * this object's Animator to normal speed.
 */
using UnityEngine;

[System.Serializable]
public class Barrel_Code : MonoBehaviour {
	public virtual void Restart() {
		Alrilio_Code Alrilio_Scr = GameObject.Find("Alrilio").GetComponent(typeof(Alrilio_Code)) as Alrilio_Code;
		Alrilio_Scr.STATE = "Starting";
		Alrilio_Scr.Ani.Play("Respawn");
		(gameObject.GetComponent(typeof(Animator)) as Animator).speed = 1f;
	}
}
