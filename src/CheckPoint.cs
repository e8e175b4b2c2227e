/*
 * Midway trigger: the player passing it sets finishPoint and clears StartScript.checkPoint, the
 * reverse of StartScript.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	[System.NonSerialized]
	public static bool finishPoint;

	public virtual void Start(){
		finishPoint = false;
	}

	public virtual void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player Car")){
			finishPoint = true;
			StartScript.checkPoint = false;
		}
	}
}
