/*
 * Sets the static gameRunning flag when the camera's Start runs.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour {

	[System.NonSerialized]
	public static bool gameRunning;

	public virtual void Start(){
		gameRunning = true;
	}
}
