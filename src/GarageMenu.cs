/*
 * Shows a garage screen where the player browses six car models, unlocks locked ones with stored
 * coins and picks one to race with. Start hides every car and restores the last chosen index from
 * PlayerPrefs. OnGUI then draws the menu each frame and calls DisplayGarage for the stats panel of
 * the index held in counter. ShowID keeps counter and the static _currentID equal, and Update
 * spins the active model. Unlocking goes through DrawUnlockButton, which opens a confirmation or
 * warning dialog through two flags that last across frames until a dialog button clears them.
 * Choosing a car or a menu button sets Loading.levelName and loads the Loading scene, which then
 * opens the named scene.
 */
using UnityEngine;




[System.Serializable]

public class GarageMenu : MonoBehaviour {
/// <summary>
/// Reference resolution the GUI is laid out in; OnGUI scales it to the real screen.
/// </summary>
private float originalWidth=1024.0f;
private float originalHeight=768.0f;
private Vector3 scale;
public Texture texture1;
public Texture texture2;
public Texture texture3;
public Texture texture4;
public Texture texture5;
public Texture bg_texture;
public Texture ctexture2;
public Texture selectBtnTexture;
public Texture sBtnSelector;
private Texture tempTexture2;
public Texture frameTexture2;
public Texture backgroundFrameTexture2;
public GUISkin bgSkin;
public GUISkin skin;
public GUISkin btnSkin;
public GUISkin btnSkin2;
public GUISkin unLockSkin;
public GUISkin confirmationSkin;
public GUISkin warningSkin;
public Font textFont;
public int selGridInt=1;

private bool bol=false;
/// <summary>
/// Set when an unlock is tried without enough coins; keeps the warning dialog drawn across frames
/// and disables the next/previous buttons until CANCEL clears it.
/// </summary>
private bool showWarning = false;
/// <summary>
/// Set when an unlock is affordable; keeps the confirmation dialog drawn and the next/previous
/// buttons disabled until YES or NO clears it.
/// </summary>
private bool showConfirmation =false;
/// <summary>
/// Index of the car on screen, from 0 to 5; ShowID keeps it equal to _currentID, and DisplayGarage,
/// unLockCars and selectionPerformed read it.
/// </summary>
private int counter;
private int Lapcounter=3;
/// <summary>
/// Price of the car on screen, set by DisplayGarage for counter 1 to 5 before DrawUnlockButton
/// compares it and confirmation subtracts it.
/// </summary>
int requiredPoints=0;

private FXSound myFxSound;



public void Start(){

	requiredPoints = 0;
	myFxSound =FindObjectOfType(typeof(FXSound)) as FXSound;
	selGridInt= 1;
	showWarning = false;
	showConfirmation =false;

	if(GOLocationSpot==null) 
		GOLocationSpot=this.transform;
	
	// Every car model is moved to the display spot and hidden; OnGUI later activates only the one
	// at _currentID.
	foreach (GameObject go in GOList)
	{
		go.transform.position=GOLocationSpot.position;
		go.SetActive(false);
		 
	}
	
	// GetInt returns 0 for a missing key, so the first run stores a default of three laps.
	if(PlayerPrefs.GetInt("NumberofLap") == 0)
		PlayerPrefs.SetInt("NumberofLap",3);
	
		
	// The saved car index must lie within GOList, since Update and OnGUI index it directly.
	_currentID=PlayerPrefs.GetInt("CarNumber");
	counter = PlayerPrefs.GetInt("CarNumber");


	
}
public void Update(){
	// Spins the shown car about the vertical axis through its own position at 20 degrees per
	// second, independent of frame rate.
	GOList[_currentID].transform.RotateAround (GOList[_currentID].transform.position, Vector3.up, 20 * Time.deltaTime);
	// Every frame pins all six models to one fixed point, so GOList needs at least six entries and
	// GOLocationSpot only matters until the first Update.
	GOList[0].transform.position = new Vector3(-4,0.2f,-6);
	GOList[1].transform.position = new Vector3(-4,0.2f,-6);
	GOList[2].transform.position = new Vector3(-4,0.2f,-6);
	GOList[3].transform.position = new Vector3(-4,0.2f,-6);
	GOList[4].transform.position = new Vector3(-4,0.2f,-6);
	GOList[5].transform.position = new Vector3(-4,0.2f,-6);
}
public void OnGUI(){

	GUI.skin=skin;
	GUI.skin.font=textFont;
 
    // Ratios of the real screen to 1024x768; for a 2048x1536 screen both are 2, so every rect
    // below is drawn twice as large.
    scale.x = Screen.width/originalWidth; 
    scale.y = Screen.height/originalHeight; 
    scale.z = 1;
 
    Matrix4x4 svMat = GUI.matrix; // save current matrix
 
    // substitute matrix - only scale is altered from standard
    GUI.matrix = Matrix4x4.TRS(Vector3.zero,
                          Quaternion.identity, scale);
		// Each button that changes scene stores the destination in Loading.levelName first,
		// because the Loading scene reads that static field to know what to open next.
		if ( GUI.Button (new Rect(scale.x+795, scale.y+132, texture1.width, texture1.height),texture1, "")){
				Loading.levelName="MainMenu";
				Application.LoadLevel("Loading");
				myFxSound.SendMessage("buttonPressed_Menu");

		}
		if ( GUI.Button (new Rect(scale.x+795, scale.y+243, ctexture2.width, ctexture2.height),ctexture2, "")){
				myFxSound.SendMessage("buttonPressed_Menu");
		}
		if ( GUI.Button (new Rect(scale.x+795, scale.y+355, texture1.width, texture1.height),texture3, "")){
				Loading.levelName="Tracks";
				Application.LoadLevel("Loading");
				myFxSound.SendMessage("buttonPressed_Menu");

		}
		if ( GUI.Button (new Rect(scale.x+795, scale.y+468, texture1.width, texture1.height),texture4, "")){
				Loading.levelName="Settings";
				Application.LoadLevel("Loading");
				myFxSound.SendMessage("buttonPressed_Menu");

		}

	if(selGridInt==1)
				texture2 = ctexture2;
		else texture2=tempTexture2;
	
	
	GUI.Box(new Rect(scale.x, 0, backgroundFrameTexture2.width,backgroundFrameTexture2.height),backgroundFrameTexture2, GUIStyle.none);
	GUI.Box(new Rect(scale.x+760, scale.y+78, frameTexture2.width,frameTexture2.height),frameTexture2, GUIStyle.none);
	
	// Start hid every model, so this is what makes the current one visible.
	GOList[_currentID].SetActive(true);
			
	DisplayGarage();

	// The next button is hidden on the last car and the previous button on the first; both are
	// also inert while a dialog flag is set, since the && stops before GUI.Button is drawn.
	if(counter != 5)
	{
		GUI.skin=btnSkin;
		if(!showConfirmation && !showWarning && GUI.Button(new Rect(scale.x+675, scale.y+390, 54, 64), ""))
		{
			ShowNext();
			myFxSound.SendMessage("buttonPressed_SetCar");
		}
	}
	if(counter != 0)
	{
		
		GUI.skin=btnSkin2;
		if(!showConfirmation && !showWarning && GUI.Button(new Rect(scale.x+75, scale.y+390, 54, 64), ""))
		{
			ShowPrevious();
			myFxSound.SendMessage("buttonPressed_SetCar");
		}
	}
	
	
	
	// restore matrix before returning
   	 GUI.matrix = svMat; // restore matrix
	
}



/// <summary>
/// Draws the coin and win totals, then the name, stats and either select or unlock controls for the
/// car at counter. Car 0 needs no unlock; cars 1 to 5 check their AvailableCarN key, where any
/// non-zero value means owned.
/// </summary>
public void DisplayGarage()
{
	GUIStyle style = new GUIStyle(GUI.skin.label);
	style.fontSize=42;
	
	// Totals are read from PlayerPrefs each frame, so a purchase made in confirmation shows on the
	// next repaint.
	GUI.Label(new Rect(scale.x+900,scale.y+15,350,200),PlayerPrefs.GetInt("Toatal Coins").ToString());
	GUI.Label(new Rect(scale.x+960,scale.y+60,350,200),PlayerPrefs.GetInt("Race Wins").ToString());
	if(!bol)
	{
		
		bol=true;
	}
	
	
	if(counter == 0)
	{
		
		GUI.Label(new Rect(scale.x+330,scale.y+152,200,100),"Bullet",style);
		GUI.Label(new Rect(scale.x+625,scale.y+530,50,50),"Yes");
		GUI.Label(new Rect(scale.x+620,scale.y+565,50,50),"L4");
		GUI.Label(new Rect(scale.x+615,scale.y+595,80,50),"280 HP");
		GUI.Label(new Rect(scale.x+610,scale.y+630,120,50),"200 MPH");
		
		// RepeatButton reports true while held, so selection fires on the press itself.
		if ( GUI.RepeatButton (new Rect(scale.x+80, scale.y+550,selectBtnTexture.width, selectBtnTexture.height),selectBtnTexture)){
			selectionPerformed();
	}
		
	}
	else if(counter == 1)
	{
		GUI.Label(new Rect(scale.x+345,scale.y+152,200,100),"Blaze",style);
		GUI.Label(new Rect(scale.x+625,scale.y+530,50,50),"Yes");
		GUI.Label(new Rect(scale.x+620,scale.y+565,50,50),"V8");
		GUI.Label(new Rect(scale.x+615,scale.y+595,80,50),"393 HP");
		GUI.Label(new Rect(scale.x+610,scale.y+630,120,50),"200 MPH");
		// Set before DrawUnlockButton runs so its coin check and the confirmation's deduction use
		// this car's price.
		requiredPoints=1000;
		if(PlayerPrefs.GetInt("AvailableCar1") !=0)
		{
			if ( GUI.RepeatButton (new Rect(scale.x+80, scale.y+550,selectBtnTexture.width, selectBtnTexture.height),selectBtnTexture))
			selectionPerformed();
		}
		else
		{
			DrawUnlockButton();
			
GUI.Label(new Rect(10,230,300,100),requiredPoints.ToString()+" Points Required");
		}
	}
	else if(counter == 2)
	{
		GUI.Label(new Rect(scale.x+300,scale.y+152,250,100),"Stealth",style);
		GUI.Label(new Rect(scale.x+625,scale.y+530,50,50),"Yes");
		GUI.Label(new Rect(scale.x+620,scale.y+565,50,50),"V6");
		GUI.Label(new Rect(scale.x+615,scale.y+595,80,50),"260 HP");
		GUI.Label(new Rect(scale.x+610,scale.y+630,120,50),"220 MPH");
		requiredPoints=2000;
		if(PlayerPrefs.GetInt("AvailableCar2") !=0)
		{
			if ( GUI.RepeatButton (new Rect(scale.x+80, scale.y+580,selectBtnTexture.width, selectBtnTexture.height),selectBtnTexture))
			selectionPerformed();
		}
		else
		{
			DrawUnlockButton();
			
GUI.Label(new Rect(10,230,300,100),requiredPoints.ToString()+" Points Required");
		}
	}
	else if(counter == 3)
	{
		GUI.Label(new Rect(scale.x+295,scale.y+152,250,100),"Sunstorm",style);
		GUI.Label(new Rect(scale.x+625,scale.y+530,50,50),"Yes");
		GUI.Label(new Rect(scale.x+620,scale.y+565,50,50),"V8");
		GUI.Label(new Rect(scale.x+615,scale.y+595,80,50),"453 HP");
		GUI.Label(new Rect(scale.x+610,scale.y+630,120,50),"310 MPH");
		requiredPoints=5000;
		if(PlayerPrefs.GetInt("AvailableCar3") !=0)
		{
			if ( GUI.RepeatButton (new Rect(scale.x+80, scale.y+580,selectBtnTexture.width, selectBtnTexture.height),selectBtnTexture))
			selectionPerformed();
		}
		else
		{
			DrawUnlockButton();
			
GUI.Label(new Rect(10,230,300,100),requiredPoints.ToString()+" Points Required");
		}
	}
	else if(counter == 4)
	{
		GUI.Label(new Rect(scale.x+310,scale.y+152,300,100),"Tsunami",style);
		GUI.Label(new Rect(scale.x+625,scale.y+530,50,50),"Yes");
		GUI.Label(new Rect(scale.x+620,scale.y+565,50,50),"V8");
		GUI.Label(new Rect(scale.x+615,scale.y+595,80,50),"617 HP");
		GUI.Label(new Rect(scale.x+610,scale.y+630,120,50),"338 MPH");
		requiredPoints=7000;
		if(PlayerPrefs.GetInt("AvailableCar4") !=0)
		{
			if ( GUI.RepeatButton (new Rect(scale.x+80, scale.y+550,selectBtnTexture.width, selectBtnTexture.height),selectBtnTexture))
			selectionPerformed();
		}
		else
		{
			DrawUnlockButton();
			
		GUI.Label(new Rect(10,230,300,100),requiredPoints.ToString()+" Points Required");
		
			
		}
	}
	else if(counter == 5)
	{
		GUI.Label(new Rect(scale.x+340,scale.y+152,300,100),"Vice",style);
		GUI.Label(new Rect(scale.x+625,scale.y+530,50,50),"Yes");
		GUI.Label(new Rect(scale.x+620,scale.y+565,50,50),"V12");
		GUI.Label(new Rect(scale.x+615,scale.y+595,80,50),"691 HP");
		GUI.Label(new Rect(scale.x+610,scale.y+630,120,50),"370 MPH");
		// Highest price; with exactly 12000 coins the >= check passes and YES leaves 0.
		requiredPoints=12000;
		if(PlayerPrefs.GetInt("AvailableCar5") !=0)
		{
			if ( GUI.RepeatButton (new Rect(scale.x+80, scale.y+550,selectBtnTexture.width, selectBtnTexture.height),selectBtnTexture))
			selectionPerformed();
		
		}
		else
		{
			DrawUnlockButton();
			
		GUI.Label(new Rect(10,230,300,100),requiredPoints.ToString()+" Points Required");		
		}
		
		
		
	}
	
}

	//*****************************************************************************
    //Cycle through cars
	public void ShowNext(){ ShowID(_currentID + 1); }
	/// <summary>
	/// Both step by one and rely on ShowID to clamp, so ShowNext on the last car keeps it there.
	/// </summary>
	public void ShowPrevious(){ ShowID(_currentID - 1); }

	//show item with specific ID
	public void ShowID(int ID){
        
		// Out-of-range IDs are clamped: with six cars, 6 becomes 5 and -1 becomes 0.
		if(ID>= GOList.Length) ID= GOList.Length -1; 
		else if(ID < 0)  ID =0;
		
		// The old model is hidden before _currentID changes, so only one model is active at a
		// time.
		GOList[_currentID].SetActive(false);
		
		_currentID = ID;
		
		GOList[_currentID].SetActive(true);
		
		// counter mirrors _currentID so the stats panel matches the shown model.
		counter = _currentID;
	
	
}
	/// <summary>
	/// Static, so the value is shared by all instances and outlives scene loads, but Start
	/// overwrites it from PlayerPrefs each time the garage opens.
	/// </summary>
	[System.NonSerialized]
	static int _currentID;
	public GameObject[] GOList;
    public Transform GOLocationSpot;
   
     //*****************************************************************************
	

	public void selectionPerformed()
	{
		
		
		myFxSound.SendMessage("buttonPressed_Select");
		// Saves the choice as CarNumber, which Start reads back on the next visit, then returns to
		// the main menu through the Loading scene.
		PlayerPrefs.SetInt("CarNumber",counter);
		Loading.levelName="MainMenu";
		Application.LoadLevel("Loading");	
		
	}
	
	/// <summary>
	/// Draws the unlock panel and button for a locked car, plus whichever dialog flag is set.
	/// Pressing the button opens the confirmation if Toatal Coins is at least requiredPoints,
	/// otherwise the warning; for example 900 coins against Blaze's 1000 opens the warning.
	/// </summary>
	public void DrawUnlockButton()
	{
		
		GUI.skin=unLockSkin;
		GUI.Box(new Rect(scale.x, scale.y+165, 780, 250), "");
		
		if ( GUI.Button (new Rect(scale.x+80, scale.y+560,selectBtnTexture.width, selectBtnTexture.height),"")){
			myFxSound.SendMessage("buttonPressed_Select");
			if(PlayerPrefs.GetInt("Toatal Coins")>=requiredPoints)
			showConfirmation = true;
			else
			showWarning = true;
		}
		
		// Dialogs are drawn only while the current car is locked, since DisplayGarage calls this
		// method only then.
		if(showConfirmation)
		confirmation();
	
		if(showWarning)
		warnings();
		
	}
	
	/// <summary>
	/// On YES the car is marked available and its price subtracted; for example 2500 coins buying
	/// Stealth for 2000 leaves 500. The next repaint then shows the select button in place of the
	/// unlock controls.
	/// </summary>
	public void confirmation()
	{
		GUI.skin=confirmationSkin;
		GUI.Box(new Rect(205, 220, 400, 240), "");
		
		
		if ( GUI.Button (new Rect(240, 400, 130, 50),"YES")){
			myFxSound.SendMessage("buttonPressed_Select");
			showConfirmation = false;
			unLockCars();
			int totalCoins=PlayerPrefs.GetInt("Toatal Coins")-requiredPoints;
			PlayerPrefs.SetInt("Toatal Coins",totalCoins);
		}
		if ( GUI.Button (new Rect(440, 400, 130, 50),"NO")){
			myFxSound.SendMessage("buttonPressed_Select");
			showConfirmation = false;
		}
	}
	
	public void warnings()
	{
		GUI.skin=warningSkin;
		GUI.Box(new Rect(205, 270, 400, 240), "");
		
		if ( GUI.Button (new Rect(335, 450, 130, 50),"CANCEL")){
			myFxSound.SendMessage("buttonPressed_Select");
			showWarning = false;
		}
		
	}
	
	/// <summary>
	/// Marks the car at counter as owned by writing 1 to its AvailableCarN key; counter 0 writes
	/// nothing.
	/// </summary>
	public void unLockCars()
	{
	if(counter == 1) PlayerPrefs.SetInt("AvailableCar1",1);
	else if(counter == 2) PlayerPrefs.SetInt("AvailableCar2",1);
	else if(counter == 3) PlayerPrefs.SetInt("AvailableCar3",1);
	else if(counter == 4) PlayerPrefs.SetInt("AvailableCar4",1);
	else if(counter == 5) PlayerPrefs.SetInt("AvailableCar5",1);
		
	}
}
