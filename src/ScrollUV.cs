/*
 * Scrolls this renderer's main texture each frame, setting its offset to elapsed time times the
 * per-axis speed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScrollUV : MonoBehaviour {
	public float scrollSpeed_X = .5f;
	public float scrollSpeed_Y  =  .5f;

	public virtual void Update () {
		// The offset grows with elapsed time; for example, after 4 seconds at 0.5 it is 2.
		var offset_X  =  Time.time * scrollSpeed_X;
		var offset_Y  =  Time.time * scrollSpeed_Y;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X,  offset_Y);
	}
}
