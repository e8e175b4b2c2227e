/*
 * Watches the car's sideways speed each frame and asks Music for the skid sound once when it
 * reaches skidAt, 20; it sounds again only after dropping below.
 */
using UnityEngine;

public class SkiddingScript : MonoBehaviour {

	[System.NonSerialized]
	public static float skidAt = 20;

	private Music myMusic;
	private bool skidding;

	public virtual void Start(){
		myMusic = FindObjectOfType(typeof(Music)) as Music;
		skidding = false;
	}

	public virtual void Update(){
		// The sideways part of the car's speed.
		float sideSpeed = Mathf.Abs(transform.InverseTransformDirection(rigidbody.velocity).x);
		if(sideSpeed >= skidAt){
			if(!skidding){
				skidding = true;
				myMusic.SendMessage("playSkiddingSound");
			}
		}
		else
			skidding = false;
	}
}
