/*
 * A one-shot spawner: Start sums the weights, places one randomly chosen object at z 20 in a
 * random lane different from prevPos, reports that lane to Game_Code on TheEye, and destroys
 * itself whether or not anything spawned.
 */
using UnityEngine;

[System.Serializable]
public class Spawner_Code : MonoBehaviour {

	/// <summary>
	/// Lane to avoid; the new lane is rerolled while it equals this.
	/// </summary>
	public float prevPos;
	public int LaneNum;
	public int CarInt;
	public int RoadBlockInt;
	public int FoodInt;
	public int CatInt;
	public int DrunkInt;
	public int ManHoleInt;
	public int PoliceInt;
	public int OilTankInt;
	public int VodkaInt;
	public int MaxInt;
	public GameObject CarEFF;
	public GameObject TreeEFF;
	public GameObject RoadBlockEFF;
	public GameObject FoodEFF;
	public GameObject CatEFF;
	public GameObject DrunkEFF;
	public GameObject ManHoleEFF;
	public GameObject PoliceEFF;
	public GameObject OilTankEFF;
	public GameObject VodkaEFF;
	/// <summary>
	/// Any nonzero value allows spawning.
	/// </summary>
	public int Type;
	// Use this for initialization
	public void Start () {
		MaxInt = ((((((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt) + PoliceInt) + OilTankInt) + VodkaInt);
		// Type 0 or all weights at 0 spawns nothing.
		if ((Type != 0) && (MaxInt != 0)) {
			GameObject Car = null;
			// The int overload excludes the upper bound, so lanes run from -LaneNum to LaneNum;
			// with LaneNum 2 that is -2 to 2.
			int LaneSpawn = Random.Range(-LaneNum, LaneNum + 1);
			while (LaneSpawn == prevPos) {
				LaneSpawn = Random.Range(-LaneNum, LaneNum + 1);
			}
			Car = ((GameObject) (Object.Instantiate(Spawn(), new Vector3(LaneSpawn, 0, 20), transform.rotation)));
			// Strips the seven-character "(Clone)" suffix Unity adds to instantiated names.
			Car.name = Car.name.Substring(0, Car.name.Length - 7);
			((Game_Code) (GameObject.Find("TheEye").GetComponent(typeof(Game_Code)))).prevSpawn = LaneSpawn;
		}
		Object.Destroy(gameObject);
	}
	public GameObject Spawn () {
		GameObject Car = null;
		// Weighted pick over cumulative ranges: with CarInt 5, RoadBlockInt 3 and FoodInt 2,
		// randInt 0-4 gives a car, 5-7 a roadblock and 8-9 food; a weight of 0 leaves its range
		// empty.
		int randInt = Random.Range(0, MaxInt);

		if ((randInt >= 0) && (randInt < CarInt)) {
			Car = CarEFF;
		}
		else if ((randInt >= CarInt) && (randInt < (CarInt + RoadBlockInt))) {
			Car = RoadBlockEFF;
		}
		else if ((randInt >= (CarInt + RoadBlockInt)) && (randInt < ((CarInt + RoadBlockInt) + FoodInt))) {
			Car = FoodEFF;
		}
		else if ((randInt >= ((CarInt + RoadBlockInt) + FoodInt)) && (randInt < (((CarInt + RoadBlockInt) + FoodInt) + CatInt))) {
			Car = CatEFF;
		}
		else if ((randInt >= (((CarInt + RoadBlockInt) + FoodInt) + CatInt)) && (randInt < ((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt))) {
			Car = DrunkEFF;
		}
		else if ((randInt >= ((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt)) && (randInt < (((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt))) {
			Car = ManHoleEFF;
		}
		else if ((randInt >= (((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt)) && (randInt < ((((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt) + PoliceInt))) {
			Car = PoliceEFF;
		}
		else if ((randInt >= ((((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt) + PoliceInt)) && (randInt < (((((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt) + PoliceInt) + OilTankInt))) {
			Car = OilTankEFF;
		}
		else if ((randInt >= (((((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt) + PoliceInt) + OilTankInt)) && (randInt < ((((((((CarInt + RoadBlockInt) + FoodInt) + CatInt) + DrunkInt) + ManHoleInt) + PoliceInt) + OilTankInt) + VodkaInt))) {
			Car = VodkaEFF;
		}
		return Car;
	}
}
