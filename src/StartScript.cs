/*
 * Start line: the player crossing it sets checkPoint and clears CheckPoint.finishPoint, the
 * reverse of CheckPoint.
 */
using UnityEngine;

public class StartScript : MonoBehaviour {

	[System.NonSerialized]
	public static bool checkPoint;

	public virtual void Start(){
		checkPoint = true;
	}

	public virtual void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player Car")){
			checkPoint = true;
			CheckPoint.finishPoint = false;
		}
	}
}
