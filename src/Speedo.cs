/*
 * Holds speedometer textures, angles and speed as inspector fields; Start clears the shared static
 * game flag and OnGUI draws nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Speedo : MonoBehaviour {
	public Texture2D dialTex;
	public Texture2D needleTex;
	public Vector2 dialPos;
	public float topSpeed;
	public float stopAngle;
	public float topSpeedAngle;
	public float speed;
	[System.NonSerialized]
	public static bool game;
	
	public virtual void Start () {
		game = false;
	}

	public virtual void OnGUI ( ) {
	}
}
