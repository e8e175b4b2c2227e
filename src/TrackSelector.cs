/*
 * Lets the player browse four tracks, choose a lap count and confirm a track, using immediate-mode
 * GUI scaled from a 1024x768 layout. Start reads the saved lap count and track index from
 * PlayerPrefs. OnGUI then draws navigation, the select button and the arrows, and calls
 * DisplayTracks for the current track's details and lap controls. ShowNext and ShowPrevious move
 * selectedTrack within 0 to 3, and selectTracks saves the laps and track before loading the main
 * menu. Tracks 1 to 3 can be selected only when their unlock key in PlayerPrefs reads 1.
 */
using UnityEngine;

public class TrackSelector  : MonoBehaviour {

	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	private Vector3 scale;
	private FXSound myFxSound;	
	
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	
	public Texture texture4;
	public Texture texture5;
	
	public Texture lockedTexture;
	public Texture comingSoonTexture;
	
	private bool isFrom3rdMap;
	
	public Texture ctexture3;
	public Texture selectBtnTexture;
	public Texture sBtnSelector;
	
	private Texture tempTexture2;
	
	public Texture frameTexture2;
	public Texture backGroundTexture;
	public Texture backgroundFrameTexture2;
	public GUISkin bgSkin;
	public GUISkin skin;
	public GUISkin btnSkin;
	public GUISkin btnSkin2;
	public GUISkin incSkin;
	public GUISkin decSkin;
	public Font textFont;
	
	/// <summary>
	/// A value of 1 marks the tracks tab as current and picks which texture texture3 holds.
	/// </summary>
	public int selGridInt = 1;
	
	private bool bol;
	
	/// <summary>
	/// Index from 0 to 3, matching the four branches in OnGUI and DisplayTracks. ShowNext and
	/// ShowPrevious keep it in that range.
	/// </summary>
	private int selectedTrack;
	/// <summary>
	/// Lap count, kept between 1 and 4 by the buttons in DisplayTracks.
	/// </summary>
	private int Lapcounter;
	public Texture trackTexture1;
	public Texture trackTexture2;
	public Texture trackTexture3;
	public Texture trackTexture4;
	
	// Use this for initialization
	public virtual void  Start (){
		
		
		
		myFxSound = FindObjectOfType(typeof(FXSound)) as FXSound;
		
			selGridInt = 1;
		
		// GetInt also returns 0 for a missing key, so a first run saves 1 lap and Lapcounter never
		// starts at 0.
		if(PlayerPrefs.GetInt("NumberofLap") == 0){
			
			PlayerPrefs.SetInt("NumberofLap", 1);
		
		}
		
		Lapcounter = PlayerPrefs.GetInt("NumberofLap");
		// A missing key reads 0, which selects the first track.
		selectedTrack = PlayerPrefs.GetInt("SelectedTrack");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnGUI(){
		GUI.skin = skin;
		GUI.skin.font = textFont;
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		// The saved matrix is restored at the end of OnGUI so only this screen is scaled.
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = bgSkin;
		GUI.Box(new Rect(0,0,1024,768),string.Empty);
		
		
		// The select button appears for track 0, or for a later track whose unlock key reads 1. A
		// missing key reads 0, so that track shows no button. RepeatButton fires while held, but
		// selectTracks loads a scene on the first event.
		if(selectedTrack == 0)
		{
			if(GUI.RepeatButton(new Rect(scale.x + 785,scale.y + 620 ,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
				selectTracks();		
				
			}
		}
		else if(selectedTrack == 1)
		{
			if(PlayerPrefs.GetInt("2ndTrack") == 1)
			{
					if(GUI.RepeatButton(new Rect(scale.x + 785,scale.y + 620 ,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){							
							selectTracks();		
					}
			}
		}
		
		else if(selectedTrack == 2)
		{
			if(PlayerPrefs.GetInt("3rdTrack") == 1)
			{
					if(GUI.RepeatButton(new Rect(scale.x + 785,scale.y + 620 ,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
							selectTracks();		
						
					}
			}
		}
		
		else if(selectedTrack == 3){
			if(PlayerPrefs.GetInt("4rdTrack") == 1)
			{
					if(GUI.RepeatButton(new Rect(scale.x + 785,scale.y + 620 ,selectBtnTexture.width,selectBtnTexture.height),selectBtnTexture)){
							selectTracks();		
					}
			}
		}
		
			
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
			
			// Tracks tab button. It only marks the tab and loads nothing.
			if(GUI.Button(new Rect(scale.x + 795,scale.y + 355,ctexture3.width,ctexture3.height),ctexture3,string.Empty)){
				selGridInt = 2;
				myFxSound.SendMessage("buttonPressed_Menu");
			}
			if(GUI.Button(new Rect(scale.x + 795,scale.y + 468,texture1.width,texture1.height),texture4,string.Empty)){
				
				Application.LoadLevel ("Settings");
				myFxSound.SendMessage("buttonPressed_Menu");
			}	
		
		
		if(selGridInt == 1)
			texture3 = ctexture3;
		else
			texture3 = tempTexture2;
		
		
		
		//Background Frame
		GUI.Box(new Rect(scale.x,0,backgroundFrameTexture2.width,backgroundFrameTexture2.height),backgroundFrameTexture2,GUIStyle.none);
		
		GUI.Box(new Rect(scale.x + 760,scale.y + 78,frameTexture2.width,frameTexture2.height),frameTexture2,GUIStyle.none);
		
		DisplayTracks();
		

		// The Next arrow is hidden on the last track and Previous on the first, in addition to the
		// clamps in ShowNext and ShowPrevious.
		if(selectedTrack != 3){
		
			GUI.skin = btnSkin;
	if(GUI.Button(new Rect(scale.x +700,scale.y + 390,54,64),string.Empty)){
		
		ShowNext();
		myFxSound.SendMessage("buttonPressed_SetCar");
		
		}
		
		}
		
		if(selectedTrack != 0){
		GUI.skin = btnSkin2;
		if(GUI.Button(new Rect(scale.x +100,scale.y + 390,54,64),string.Empty)){
			
			ShowPrevious();
			myFxSound.SendMessage("buttonPressed_SetCar");
			
		}
		}
		
		
		
		GUI.matrix = svMat;
	}
	
	/// <summary>
	/// Depends on OnGUI having already computed scale and set the matrix. It draws the coin and win
	/// totals, the lap controls and the panel for selectedTrack.
	/// </summary>
	public virtual void DisplayTracks(){
		GUI.Label(new Rect(scale.x + 900,scale.y + 15,350,200),PlayerPrefs.GetInt("Toatal Coins").ToString());
		GUI.Label(new Rect(scale.x + 960,scale.y + 60,350,200),PlayerPrefs.GetInt("Race Wins").ToString());
		
		if(!bol){
			bol = true;
		}
		
		
		// A copy, so changing fontSize does not alter the skin's own label style.
		GUIStyle btnStyle = new GUIStyle(GUI.skin.label);
		btnStyle.fontSize = 45;
		
		// The plus button shows only below 4 and the minus button only above 1, which keeps laps
		// from 1 to 4. For example, at 4 only minus shows, and one press gives 3 and saves it.
		if(Lapcounter < 4)
		{
			GUI.skin = incSkin;
			if(GUI.Button(new Rect(scale.x +700,scale.y + 530,50,50),string.Empty))
			{
				Lapcounter++;
				PlayerPrefs.SetInt("NumberofLap",Lapcounter);
				myFxSound.SendMessage("buttonPressed_Settings");
				
			}
		}
		
		if(Lapcounter > 1)
		{
			GUI.skin = decSkin;
			if(GUI.Button(new Rect(scale.x +645,scale.y + 530,50,50),string.Empty))
			{
				Lapcounter--;
				PlayerPrefs.SetInt("NumberofLap",Lapcounter);
				myFxSound.SendMessage("buttonPressed_Settings");
			}
		}
		
		
		if(selectedTrack == 0){
			
			btnStyle.fontSize = 33;
			GUI.Label(new Rect(scale.x + 5,scale.y + 151,1000,50),"Mountain Valley",btnStyle);
				// Reads the saved count, which equals Lapcounter because every change writes it at
				// once.
				GUI.Label(new Rect(scale.x + 560,scale.y + 530,20,50),PlayerPrefs.GetInt("NumberofLap").ToString());
				GUI.Label(new Rect(scale.x + 550,scale.y + 577,20,50),"4");
				GUI.Label(new Rect(scale.x + 540,scale.y + 620,100,50),"2.1 Miles");
				
				// Switches back to the main skin after incSkin and decSkin so the preview box is
				// drawn with it.
				GUI.skin = skin;
			
			GUI.Box(new Rect(scale.x + 175,scale.y + 220,450,450),trackTexture1);
		}
		
		
		else if(selectedTrack == 1){
			
			
			GUI.Label(new Rect(scale.x + 50,scale.y + 145,1000,50),"Desert",btnStyle);
				GUI.Label(new Rect(scale.x + 560,scale.y + 530,20,50),PlayerPrefs.GetInt("NumberofLap").ToString());
				GUI.Label(new Rect(scale.x + 550,scale.y + 577,50,50),"4");
				GUI.Label(new Rect(scale.x + 540,scale.y + 620,100,50),"3.5 Miles");
				
				GUI.skin = skin;
				GUI.Box(new Rect(scale.x + 175,scale.y + 190,420,420),trackTexture2);
			
			
			// Draws the locked overlay over the preview when the unlock key reads 0, including
			// when the key is missing.
			if(PlayerPrefs.GetInt("2ndTrack") == 0)
				GUI.DrawTexture(new Rect(scale.x +250,scale.y + 220,300,165),lockedTexture);
		
		}
		
		else if(selectedTrack == 2){
			
			GUI.Label(new Rect(scale.x + 50,scale.y + 145,200,200),"City ",btnStyle);
				GUI.Label(new Rect(scale.x + 560,scale.y + 530,50,50),PlayerPrefs.GetInt("NumberofLap").ToString());
				GUI.Label(new Rect(scale.x + 550,scale.y + 577,50,50),"4");
				GUI.Label(new Rect(scale.x + 540,scale.y + 620,100,50),"4.5 Miles");
				GUI.skin = skin;
				GUI.Box(new Rect(scale.x + 175,scale.y + 220,450,450),trackTexture3);
			if(PlayerPrefs.GetInt("3rdTrack") == 0)
				GUI.DrawTexture(new Rect(scale.x +250,scale.y + 220,300,165),lockedTexture);
			
			isFrom3rdMap = true;
			
			
			
			
		}
			
		else if(selectedTrack == 3){
			
			GUI.Label(new Rect(scale.x + 50,scale.y + 145,200,200),"Sky ",btnStyle);
				GUI.Label(new Rect(scale.x + 560,scale.y + 530,50,50),PlayerPrefs.GetInt("NumberofLap").ToString());
				GUI.Label(new Rect(scale.x + 550,scale.y + 577,50,50),"4");
				GUI.Label(new Rect(scale.x + 540,scale.y + 620,100,50),"5.5 Miles");
				
				GUI.skin = skin;
				GUI.Box(new Rect(scale.x + 175,scale.y + 220,450,450),trackTexture4);
			if(PlayerPrefs.GetInt("4rdTrack") == 0)
				GUI.DrawTexture(new Rect(scale.x +250,scale.y + 220,300,165),lockedTexture);
			
			
		}
		
		
	}
	
	public virtual void ShowNext(){
		
		
		// Stops at 3, the last track.
		if (selectedTrack < 3){
			selectedTrack ++;
		}
	}
	
	public virtual void ShowPrevious(){
		
		// Stops at 0, the first track.
		if (selectedTrack > 0){
			selectedTrack --;
		}
	}
	
	/// <summary>
	/// Runs inside OnGUI on the event the select button fires. It draws the selector highlight for
	/// that event, saves the lap count and track index, then loads MainMenu.
	/// </summary>
	public virtual void selectTracks()
	{
		myFxSound.SendMessage("buttonPressed_Select");
		
		GUI.DrawTexture(new Rect(scale.x + 782,scale.y + 625 ,sBtnSelector.width - 25,sBtnSelector.height - 8),sBtnSelector);
		
		PlayerPrefs.SetInt("NumberofLap",Lapcounter);
		
		PlayerPrefs.SetInt("SelectedTrack",selectedTrack);
		
		Application.LoadLevel ("MainMenu");
	}
	
	public virtual void Main() {
	}

}
