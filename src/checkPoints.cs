/*
 * Runs on each checkpoint trigger, whose object name is parsed as its integer number. When the
 * player car enters, the checkpoint advances or resyncs MyCar's expected checkpoint and counts
 * laps. It then publishes race positions as the checkpoint number plus a per-lap offset, for the
 * player and for four AI cars. Update refreshes those offsets each frame from FinishLineScript lap
 * counts. Start must locate the player car before any trigger fires, because every trigger reads
 * its checkpoint array.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class checkPoints : MonoBehaviour {
	/// <summary>
	/// Static, so every checkpoint shares one player transform, and each instance's Start repeats
	/// the same lookup.
	/// </summary>
	[System.NonSerialized]
	public static Transform playerTransform;
	[System.NonSerialized]
	public static bool collide = true;
	/// <summary>
	/// These lap offsets are added to checkpoint numbers so a later lap always outranks an earlier
	/// one.
	/// </summary>
	private int playerLap;
	private int comLap;
	private int com1Lap;
	private int com2Lap;
	private int com3Lap;
	
	public virtual void Start () {
		setPlayerTranform();
	}
	
	public virtual void OnTriggerEnter ( Collider other  ) {
		if (other.CompareTag("Player Car")) {
	        // Checks whether this is the checkpoint the player is expected to hit next.
	        if (transform == playerTransform.GetComponent<MyCar>().checkPointArray[MyCar.currentCheckpoint].transform) {	
	            // With 10 entries, if the expected checkpoint is 0 and this one is named "1", the
	            // lap goes up and the expected index becomes 1.
	            if ((MyCar.currentCheckpoint + 1) < (playerTransform.GetComponent<MyCar>().checkPointArray).Length) {
	                if (MyCar.currentCheckpoint == 0) {
	                    MyCar.currentLap += 1;	
	                }
	                	MyCar.currentCheckpoint = UnityBuiltins.parseInt(transform.name);
	            }
	            else {
	                // The last array entry was reached, so wrap to 0 for the next lap.
	                MyCar.currentCheckpoint = 0;
	            }
        		visualAid();
			} else if (transform != playerTransform.GetComponent<MyCar>().checkPointArray[MyCar.currentCheckpoint].transform) {
				collide = false;
	        	// An out-of-order hit resyncs to this checkpoint's number modulo the array length,
	        	// so "12" with 10 entries gives 2.
	        	MyCar.currentCheckpoint = UnityBuiltins.parseInt(transform.name) % (playerTransform.GetComponent<MyCar>().checkPointArray).Length;
	        }
		}
		/////////POSITION//////////
		if (other.CompareTag("Player Car")) {
			// With finishPoint, only names of 106 or more update position; with
			// StartScript.checkPoint, only names below 105 do; 105 updates neither.
			if (CheckPoint.finishPoint) {
				if (UnityBuiltins.parseInt(transform.name) >= 106) {
					// For example, "110" on lap 2 gives 110 + 700 = 810.
					MyCar.carPositionIndicator = UnityBuiltins.parseInt(transform.name) + playerLap;
					MyCar.carPosition = UnityBuiltins.parseInt(transform.name);
				}
			} else if (StartScript.checkPoint) {
				if (UnityBuiltins.parseInt(transform.name) < 105) {
					MyCar.carPositionIndicator = UnityBuiltins.parseInt(transform.name) + playerLap;
					MyCar.carPosition = UnityBuiltins.parseInt(transform.name);
				}
			}
		}
		
		// Each AI tag writes to its own script's static fields, using its own lap offset.
		if (other.CompareTag("EnemyCar")) {
			AI_Script.carPosition = UnityBuiltins.parseInt(transform.name) + comLap;
			AI_Script.position = UnityBuiltins.parseInt(transform.name);
		}
		if (other.CompareTag("EnemyCarr")) {
			AI_Script1.carPosition = UnityBuiltins.parseInt(transform.name) + com1Lap;
			AI_Script1.position = UnityBuiltins.parseInt(transform.name);
		}
		if (other.CompareTag("EnemyCar2")) {
			AI_Script2.carPosition = UnityBuiltins.parseInt(transform.name) + com2Lap;
			AI_Script2.position = UnityBuiltins.parseInt(transform.name);
		}
		if (other.CompareTag("EnemyCar3")) {
			AI_Script3.carPosition = UnityBuiltins.parseInt(transform.name) + com3Lap;
			AI_Script3.position = UnityBuiltins.parseInt(transform.name);
		}
	}
	
	public virtual void visualAid () {
		collide = true;
	}
	
	public virtual void Update () {
		// Each lap adds 350, and a count outside 0–4 keeps the previous offset.
		var lap = FinishLineScript.Laps;
		if (lap == 0) {playerLap = 0;}
		else if (lap == 1) {playerLap = 350;}
		else if (lap == 2) {playerLap = 700;}
		else if (lap == 3) {playerLap = 1050;}
		else if (lap == 4) {playerLap = 1400;}
		
		var Laps = FinishLineScript.Car1Laps;
		if (Laps == 0) {comLap = 0;}
		else if (Laps == 1) {comLap = 350;}
		else if (Laps == 2) {comLap = 700;}
		else if (Laps == 3) {comLap = 1050;}
		else if (Laps == 4) {comLap = 1400;}
		
		var Laps1 = FinishLineScript.Car2Laps;
		if (Laps1 == 0) {com1Lap = 0;}
		else if (Laps1 == 1) {com1Lap = 350;}
		else if (Laps1 == 2) {com1Lap = 700;}
		else if (Laps1 == 3) {com1Lap = 1050;}
		else if (Laps1 == 4) {com1Lap = 1400;}
		
		var Laps2 = FinishLineScript.Car3Laps;
		if (Laps2 == 0) {com2Lap = 0;}
		else if (Laps2 == 1) {com2Lap = 350;}
		else if (Laps2 == 2) {com2Lap = 700;}
		else if (Laps2 == 3) {com2Lap = 1050;}
		else if (Laps2 == 4) {com2Lap = 1400;}
		
		var Laps3 = FinishLineScript.Car4Laps;
		if (Laps3 == 0) {com3Lap = 0;}
		else if (Laps3 == 1) {com3Lap = 350;}
		else if (Laps3 == 2) {com3Lap = 700;}
		else if (Laps3 == 3) {com3Lap = 1050;}
		else if (Laps3 == 4) {com3Lap = 1400;}
	}
	
	public virtual void setPlayerTranform () {
		// Maps the saved car choice to a scene object name; values outside 0–5 leave
		// playerTransform as it was.
		var car = PlayerPrefs.GetInt("CarNumber");
        if (car == 0)
            playerTransform = GameObject.Find("Player Car").transform;
        else if (car == 1)
            playerTransform = GameObject.Find("Player Car 4").transform;
        else if (car == 2)
            playerTransform = GameObject.Find("Player Car 5").transform;
        else if (car == 3)
            playerTransform = GameObject.Find("Player Car 2").transform;
        else if (car == 4)
            playerTransform = GameObject.Find("Player Car 3").transform;
        else if (car == 5)
            playerTransform = GameObject.Find("Player Car 6").transform;
	}
}
