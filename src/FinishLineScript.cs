/*
 * Counts finish-line crossings by tag, with one static counter for the player and one for each of
 * the four opponent tags, all zeroed in Start. With NumberofLap at 3, the player's first two
 * crossings show laps 2 and 3 and the third starts the car's StopCar coroutine. An opponent that
 * reaches the count gets the player's current timeCount as its finish time.
 */
using UnityEngine;

public class FinishLineScript : MonoBehaviour {

	// Laps finished by the player and by the four AI cars (AI_Script to AI_Script3).
	[System.NonSerialized]
	public static int Laps;
	[System.NonSerialized]
	public static int Car1Laps;
	[System.NonSerialized]
	public static int Car2Laps;
	[System.NonSerialized]
	public static int Car3Laps;
	[System.NonSerialized]
	public static int Car4Laps;

	public virtual void Start(){
		Laps = 0;
		Car1Laps = 0;
		Car2Laps = 0;
		Car3Laps = 0;
		Car4Laps = 0;
	}

	public virtual void OnTriggerEnter(Collider other){
		int numberOfLaps = PlayerPrefs.GetInt("NumberofLap");
		MyCar player = FindObjectOfType(typeof(MyCar)) as MyCar;

		if(other.CompareTag("Player Car")){
			Laps++;
			if(Laps == numberOfLaps)
				player.StartCoroutine(player.StopCar());
			else if(Laps < numberOfLaps)
				player.UpDateLap(Laps + 1);
		}
		if(other.CompareTag("EnemyCar")){
			Car1Laps++;
			if(Car1Laps == numberOfLaps)
				AI_Script.RaceFinishTime = player.timeCount;
		}
		if(other.CompareTag("EnemyCarr")){
			Car2Laps++;
			if(Car2Laps == numberOfLaps)
				AI_Script1.RaceFinishTime = player.timeCount;
		}
		if(other.CompareTag("EnemyCar2")){
			Car3Laps++;
			if(Car3Laps == numberOfLaps)
				AI_Script2.RaceFinishTime = player.timeCount;
		}
		if(other.CompareTag("EnemyCar3")){
			Car4Laps++;
			if(Car4Laps == numberOfLaps)
				AI_Script3.RaceFinishTime = player.timeCount;
		}
	}
}
