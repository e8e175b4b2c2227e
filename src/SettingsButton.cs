/*
 * Draws a settings screen with immediate-mode GUI, scaled from a 1024x768 layout to the current
 * screen, and keeps the chosen values in PlayerPrefs. Start finds the Music and FXSound objects
 * and sets default indicator textures, then lets applyingSavedSettings replace them with saved
 * values. OnGUI runs on each GUI event. It draws buttons that load other scenes, two volume bars
 * whose widths are changed by progressBar_Inc and progressBar_Dec, and a pair of automatic/manual
 * transmission buttons. The music and effects volume buttons share the two bar methods and are
 * told apart by isFromMusic, which the music buttons set just before the call.
 */
using UnityEngine;
using System.Collections;

public class SettingsButton : MonoBehaviour {

	/// <summary>
	/// Reference resolution. OnGUI divides the screen size by these values to get the scale factor,
	/// so every rect drawn under the GUI matrix is laid out in 1024x768 units.
	/// </summary>
	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	private Vector3 scale;
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	public Texture texture5;
	public Texture ctexture4;
	
	private Music myMusic;
	private FXSound myFxSound;
	
	private Texture tempTexture4;
	
	public Texture frameTexture2;
	public Texture backgroundframeTexture;
	public Texture backgroundFrameTexture2;
	
	
	public GUISkin skin;
	public GUISkin bgSkin;
	
	public Font textFont;
	public GUISkin updateSkin;
	
	public GUISkin plusSkin;
	public GUISkin minusSkin;
	
	public Texture progressBar_Music;
	public Texture progressBar_FX;
	
	private Texture set_Auto_Texture;
	private Texture set_Manual_Texture;
	private Texture set_Music_ON_Texture;
	private Texture set_Music_OFF_Texture;
	private Texture set_FX_ON_Texture;
	private Texture set_FX_OFF_Texture;
	
	
	public Texture transmission_select;
	public Texture transmission_unselect;
	/// <summary>
	/// A value of 1 means the settings tab is current, so OnGUI shows ctexture4 as texture4.
	/// </summary>
	public int selGridInt = 0;
	
	/// <summary>
	/// Read and written only by Setting, which keeps its own slider and toggle state here.
	/// </summary>
	private float slideValue;
	private bool kmhToggle =true;
	private bool mphToggle;
	
	private bool soundOnToggle =true;
	private bool soundOffToggle;
	
	/// <summary>
	/// Width of the music bar in reference units. The bar methods keep it between 0 and 300 in
	/// steps of 30 and save it under "xForProgressBar_Music".
	/// </summary>
	private int xForProgressBar_Music;
	
	/// <summary>
	/// Width of the effects bar, with the same range and steps, saved under "xForProgressBar_FX".
	/// </summary>
	private int xForProgressBar_FX;
	
	
	/// <summary>
	/// Routes the next bar change: true sends it to the music bar. Both bar methods clear it after
	/// use, so the effects buttons, which never set it, fall through to the FX branch.
	/// </summary>
	private bool isFromMusic;
	
	
	// Use this for initialization
	public virtual void Start () {
		// OnGUI sends messages through both fields, so both objects must be present in the scene
		// for the buttons to sound and change volume.
		myMusic = FindObjectOfType(typeof(Music)) as Music;
		myFxSound = FindObjectOfType(typeof(FXSound)) as FXSound;
		
		selGridInt = 1;
		
		// These defaults are overwritten by applyingSavedSettings at the end of Start. With no
		// saved keys, automatic ends up selected.
		set_Manual_Texture = transmission_select;
		set_Auto_Texture = transmission_unselect;
		
		set_Music_ON_Texture = transmission_select;
		set_Music_OFF_Texture = transmission_unselect;
		
		set_FX_ON_Texture = transmission_select;
		set_FX_OFF_Texture = transmission_unselect;
		
		
		applyingSavedSettings();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	
	
	
	
	public virtual void OnGUI() {
		
		GUI.skin.font = textFont;
		
		
		GUI.skin = skin;
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		// The saved matrix is restored at the end of OnGUI. For example, on a 2048x1536 screen the
		// scale is (2,2,1), so the 1024x768 background box fills every pixel.
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = bgSkin;
		GUI.Box(new Rect(0,0,1024,768),string.Empty);
		//Menu button
		if(GUI.Button(new Rect(scale.x + 795,scale.y + 132,texture1.width,texture1.height),texture1,string.Empty)){
			Application.LoadLevel ("MainMenu");
			myFxSound.SendMessage("buttonPressed_Menu");
			
		}
		//Garage button
		if(GUI.Button(new Rect(scale.x + 795,scale.y + 243,texture2.width,texture2.height),texture2,string.Empty)){
			Application.LoadLevel ("Car Garage");
			myFxSound.SendMessage("buttonPressed_Menu");
			
		}
		//Tracks button
		if(GUI.Button(new Rect(scale.x + 795,scale.y + 355,texture3.width,texture3.height),texture3,string.Empty)){
			Application.LoadLevel ("Tracks");
			myFxSound.SendMessage("buttonPressed_Menu");
			
		}
		//Setting button
		if(GUI.Button(new Rect(scale.x + 795,scale.y + 468,texture1.width,texture1.height),ctexture4,string.Empty)){
			selGridInt = 1;
			myFxSound.SendMessage("buttonPressed_Menu");
		}
		
		// Selects which texture texture4 holds, based on the current tab.
		if(selGridInt == 1)
			texture4 = ctexture4;
		else
			texture4 = tempTexture4;
		
		
		
		//Background Frame
		GUI.Box(new Rect(0,0,backgroundframeTexture.width,backgroundframeTexture.height),backgroundframeTexture,GUIStyle.none);
		
		GUI.Box(new Rect(scale.x + 760,scale.y + 78,frameTexture2.width,frameTexture2.height),frameTexture2,GUIStyle.none);
		
		
		
		// GetInt returns 0 when a key is missing, so a new player sees 0 coins and 0 wins.
		GUI.Label(new Rect(scale.x + 900,scale.y + 15,350,200),PlayerPrefs.GetInt("Toatal Coins").ToString());
		GUI.Label(new Rect(scale.x + 960,scale.y + 60,350,200),PlayerPrefs.GetInt("Race Wins").ToString());
		
		
		// Bars are drawn at their current width, which applyingSavedSettings sets to 300 (full)
		// when nothing is saved.
		GUI.DrawTexture(new Rect(scale.x + 254,scale.y + 525,xForProgressBar_Music,20),progressBar_Music);
		GUI.DrawTexture(new Rect(scale.x + 254,scale.y + 599,xForProgressBar_FX,20),progressBar_FX);
		
		GUI.skin = minusSkin;
		if(GUI.Button(new Rect(scale.x +140, scale.y +520,48,36)," ")){
			// Must be set before progressBar_Dec so the change goes to the music bar. That method
			// clears the flag again.
			isFromMusic = true;
			
			progressBar_Dec();
			
			myMusic.SendMessage("VolumeDown_Music");
			myFxSound.SendMessage("buttonPressed_Settings");
		}
		
		// Leaves isFromMusic false, so progressBar_Dec changes the effects bar.
		if(GUI.Button(new Rect(scale.x +140, scale.y +595,48,36)," ")){
			
			
			progressBar_Dec();
			
			myFxSound.SendMessage("VolumeDown_FX");
			myFxSound.SendMessage("buttonPressed_Settings");
		}
		
		
		GUI.skin = plusSkin;
		if(GUI.Button(new Rect(scale.x +625, scale.y +520,48,36)," ")){
			
			isFromMusic = true;
			
			progressBar_Inc();
			myMusic.SendMessage("VolumeUp_Music");
			myFxSound.SendMessage("buttonPressed_Settings");
		}
		
		if(GUI.Button(new Rect(scale.x +625, scale.y +595,48,36)," ")){
			
			
			progressBar_Inc();
			
			myFxSound.SendMessage("VolumeUp_FX");
			myFxSound.SendMessage("buttonPressed_Settings");
		}
		
		
		GUI.skin = updateSkin;
		
		
		// Setting fontSize edits the button style of the updateSkin asset itself, so any later use
		// of this skin also gets size 20.
		GUI.skin.button.fontSize = 20;
		
		
		
		
		
		// Indicator textures beside each transmission button. The selected one shows
		// transmission_select.
		GUI.DrawTexture(new Rect(scale.x +150, scale.y +270,48,36),set_Auto_Texture);
		GUI.DrawTexture(new Rect(scale.x +480, scale.y +270,48,36),set_Manual_Texture);
		
		
		
		
		
		
		if(GUI.Button(new Rect(scale.x +220, scale.y +270,136,36),"AutoMatic")){
			myFxSound.SendMessage("buttonPressed_Settings");
			
			set_Auto_Texture = transmission_select;
			set_Manual_Texture = transmission_unselect;
			
			
			// Both flags are saved so applyingSavedSettings can restore the pair. "tranmission"
			// stores 1 for automatic and 0 for manual.
			PlayerPrefs.SetInt("set_Auto_Texture",1);
			
			PlayerPrefs.SetInt("set_Manual_Texture",0);
			
			PlayerPrefs.SetInt("tranmission",1);
		}
		
		
		if(GUI.Button(new Rect(scale.x +550, scale.y +270,136,36),"Manual")){
			myFxSound.SendMessage("buttonPressed_Settings");
			set_Manual_Texture = transmission_select;
			set_Auto_Texture = transmission_unselect;
			
			PlayerPrefs.SetInt("set_Manual_Texture",1);
			
			PlayerPrefs.SetInt("set_Auto_Texture",0);
			
			PlayerPrefs.SetInt("tranmission",0);
		}
		
		
		// Restoring the matrix keeps any other GUI drawing in this event unscaled.
		GUI.matrix = svMat;
		
	}
	
	/// <summary>
	/// Adds 30 while the width is below 300 and saves the result even when it is already at the
	/// cap. For example, 270 becomes 300, and a further press leaves it at 300.
	/// </summary>
	public virtual void progressBar_Inc() {
		
		
		if(isFromMusic){
			if(xForProgressBar_Music < 300){
				xForProgressBar_Music = xForProgressBar_Music + 30;	
			}	
			
			PlayerPrefs.SetInt("xForProgressBar_Music", xForProgressBar_Music);
			
			isFromMusic = false;
		}
		else{
			
			if(xForProgressBar_FX < 300){
				xForProgressBar_FX = xForProgressBar_FX + 30;	
			}	
			PlayerPrefs.SetInt("xForProgressBar_FX", xForProgressBar_FX);
		}
		
		
	}
	
	/// <summary>
	/// Subtracts 30 while the width is above 0, then clamps it at 0. For example, a saved 20 would
	/// become -10 and is clamped to 0; from 30 it reaches 0 exactly.
	/// </summary>
	public virtual void progressBar_Dec() {
		
		
		if(isFromMusic){
			if(xForProgressBar_Music > 0 ){
				xForProgressBar_Music = xForProgressBar_Music - 30;	
			}	
			
			if(xForProgressBar_Music < 0 ){
				
				xForProgressBar_Music = 0;
			}	
			
			PlayerPrefs.SetInt("xForProgressBar_Music", xForProgressBar_Music);
			
			isFromMusic = false;
		}
		else{
			
			if(xForProgressBar_FX > 0 ){
				xForProgressBar_FX = xForProgressBar_FX - 30;	
			}	
			if(xForProgressBar_FX < 0 ){
				
				xForProgressBar_FX = 0;
			}	
			
			PlayerPrefs.SetInt("xForProgressBar_FX", xForProgressBar_FX);
		}
		
	}
	
	
	
	/// <summary>
	/// The transmission pair is restored only when both keys exist. The manual check runs second,
	/// so it wins if both keys read 1. A missing bar key falls back to 300, a full bar.
	/// </summary>
	public virtual void applyingSavedSettings() {
		
		
		
		if(PlayerPrefs.HasKey("set_Auto_Texture") && PlayerPrefs.HasKey("set_Manual_Texture")){
			
			if(PlayerPrefs.GetInt("set_Auto_Texture") == 1){
				
				set_Auto_Texture = transmission_select;
				set_Manual_Texture = transmission_unselect;
			}
			
			if(PlayerPrefs.GetInt("set_Manual_Texture") == 1){
				set_Manual_Texture = transmission_select;
				set_Auto_Texture = transmission_unselect;
				
				
				
			}
		}
		else{
			
			set_Manual_Texture = transmission_unselect;
			set_Auto_Texture = transmission_select;
		}
		
		
		if(PlayerPrefs.HasKey("xForProgressBar_Music")){
			
			xForProgressBar_Music = PlayerPrefs.GetInt("xForProgressBar_Music");
		}
		else{
			
			xForProgressBar_Music = 300;
		}
		
		if(PlayerPrefs.HasKey("xForProgressBar_FX")){
			
			xForProgressBar_FX = PlayerPrefs.GetInt("xForProgressBar_FX");
		}
		else{
			
			xForProgressBar_FX = 300;
		}
		
	}
	
	
	/// <summary>
	/// Must be started with StartCoroutine. It shows the handheld activity indicator, yields
	/// WaitForSeconds(0), forces a garbage collection and then loads the scene at build index 2.
	/// </summary>
	public IEnumerator loadLevelWithIndicator(){
		
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);
		System.GC.Collect();
		Application.LoadLevel(2);
	}

	/// <summary>
	/// Lays out its own controls in raw screen pixels, centred on Screen.width/2, without the scale
	/// factor used by OnGUI.
	/// </summary>
	public virtual void Setting() {
		GUI.Label(new Rect(Screen.width/2 - 100, 100, 200, 50),"Accelerometer Sensitivety");
		GUI.Label(new Rect(Screen.width/2 - 100, 250, 200, 50), "Units");
		GUI.Label(new Rect(Screen.width/2 - 100, 350, 200, 50), "Sound");
		
		slideValue = GUI.HorizontalSlider(new Rect((Screen.width / 2) - 185, 170, 300, 30), slideValue, 0.0f, 100.0f);
		// RepeatButton returns true on each GUI event while held, so the value climbs by one per
		// event and stops at 100.
		if(GUI.RepeatButton(new Rect((Screen.width / 2) + 125, 165, 48, 36), "+")){
			
			if(slideValue < 100)
				slideValue ++;
		}
		
		if(GUI.RepeatButton(new Rect(90, 165, 48, 36), "-")){
			
			if(slideValue > 0)
				slideValue --;
		}
		
		// Each toggle pair works like radio buttons. The return value is not stored, so clicking
		// the lit toggle returns false and leaves it lit, while clicking the other returns true
		// and flips both flags. For example, with Km/h on, clicking MPh turns Km/h off.
		if(GUI.Toggle(new Rect(250, 300, 64, 36),kmhToggle, "Km/h"))
		{
			mphToggle = false;
			kmhToggle = true;
		}
		
		if(GUI.Toggle(new Rect(450, 300, 100, 36),mphToggle, "MPh"))
		{
			
			kmhToggle = false;
			mphToggle = true;
		}
		
		
		if(GUI.Toggle(new Rect(250, 400, 100, 36),soundOnToggle, "ON"))
		{
			soundOffToggle = false;
			soundOnToggle = true;
		}
		
		if(GUI.Toggle(new Rect(450, 400, 100, 36),soundOffToggle, "OFF"))
		{
			
			soundOnToggle = false;
			soundOffToggle = true;
		}
	}
	
	public virtual void Credits() {
		
	}
	
	public virtual void Main() {
	}
	
}
