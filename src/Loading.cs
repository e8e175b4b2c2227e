/*
 * Shows a scaled Loading label and opens the scene named in the static levelName once it can be
 * loaded. Each Update starts loadLevelAfterWait, which waits one second after the level's stream
 * progress reaches 1 and then loads it. Update also asks the Music object to adjust its volume.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class Loading : MonoBehaviour {
private float originalWidth=2048.0f;
private float originalHeight=1536.0f;
private Vector3 scale;
private Music bg_Music;

[System.NonSerialized]
public static string levelName;
public Font textFont;
public GUISkin skin;

public float timeDelay=0.01f;

	public void Start (){
		bg_Music = FindObjectOfType(typeof(Music)) as Music;
	}
	
	public void Update (){
		StartCoroutine (loadLevelAfterWait ());
		bg_Music.SendMessage("adjustVolume");
		
		
	}
	public IEnumerator loadLevelAfterWait(){
		if(Application.GetStreamProgressForLevel(levelName)==1){
			yield return new WaitForSeconds(1);
			print(levelName);
			Application.LoadLevel(levelName);
		}
	}
public void OnGUI(){
GUI.skin=skin;

	GUI.skin.font=textFont;
 
    /* Compute a scale matrix */ 
    scale.x = Screen.width/originalWidth; 
    // Scale against 2048x1536; a 1024x768 screen gives 0.5, halving the label.
    scale.y = Screen.height/originalHeight; 
    scale.z = 1;
 
    Matrix4x4 svMat = GUI.matrix; // save current matrix
 
    // substitute matrix - only scale is altered from standard
    GUI.matrix = Matrix4x4.TRS(Vector3.zero,
                          Quaternion.identity, scale);
	GUI.skin.label.fontSize=80;
	GUI.Label(new Rect(scale.x+1560, scale.y+1320, 1000, 1000), "Loading");
	GUI.matrix = svMat; // restore matrix
}
}
