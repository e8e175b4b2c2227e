/*
 * Draws the pause box whenever the static showPauseMenu is true, and while it shows, holds time,
 * sound and MyCar at a stop. The controls are laid out for 1024 by 768 and scaled to the real
 * screen through GUI.matrix, which is put back afterwards. RESUME clears all three, hides the menu
 * and asks Music to adjust its car sounds.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

	[System.NonSerialized]
	public static bool showPauseMenu;

	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	private Vector3 scale;
	private Music myMusic;

	public GUISkin pauseMenuSkin;

	public virtual void Start(){
		showPauseMenu = false;
		myMusic = FindObjectOfType(typeof(Music)) as Music;
	}

	public virtual void OnGUI(){
		if(!showPauseMenu)
			return;

		// The race stands still while the menu is open.
		Time.timeScale = 0;
		AudioListener.pause = true;
		MyCar.gamePause = true;

		GUI.skin = pauseMenuSkin;
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.Box(new Rect(312, 234, 400, 300), "PAUSED");
		if(GUI.Button(new Rect(412, 384, 200, 80), "RESUME")){
			showPauseMenu = false;
			Time.timeScale = 1;
			AudioListener.pause = false;
			MyCar.gamePause = false;
			myMusic.SendMessage("adjustCarFX");
		}
		GUI.matrix = svMat;
	}
}
