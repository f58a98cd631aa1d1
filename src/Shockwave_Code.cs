/*
 * Moves forward along z until z reaches 20, marks any Vehicle it touches as dead and, below level
 * 3, destroys any Food it touches.
 */
using UnityEngine;

[System.Serializable]
public class Shockwave_Code : MonoBehaviour {
	public int Level;
	public float Speed;
	/// <summary>
	/// Levels other than 2, 3 and 4 keep the Speed set on the component.
	/// </summary>
	public virtual void Start() {
		if (Level == 2) Speed = 5;
		else if ((Level == 3) || (Level == 4)) Speed = 10;
	}
	public virtual void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.tag == "Vehicle") (coll.GetComponent(typeof(Unit_Code)) as Unit_Code).DEAD = true;
		else if (Level < 3 && coll.gameObject.tag == "Food") Destroy(coll.gameObject);
	}
	public virtual void Update () {
		if (transform.position.z < 20) {
			float temp = transform.position.z+Speed*Time.deltaTime;
			Vector3 position = transform.position;
			position.z = temp;
			transform.position = position;
		}
	}
}
