/*
 * Draws the main menu with Unity's immediate-mode GUI and handles coin-based car upgrades, keeping
 * all state in PlayerPrefs. Start finds the FXSound object and sets defaults. Each OnGUI pass then
 * scales a 1024x768 layout to the screen and draws four navigation buttons. While selGridInt is 0
 * it also calls DisplaySelectedCar and DisplayTracks, which show the stored car and track and map
 * SelectedTrack to a race scene. The UpdateCar methods spend 1000 coins per step on one stat of
 * the chosen car and end by refreshing the visibility flags through updateBtnsVisible.
 */
using System.Collections;
using UnityEngine;

public class MenuScript : MonoBehaviour {

/// <summary>
/// Reference resolution that every rectangle below is laid out in; OnGUI divides the real screen
/// size by these values to get the scale factors.
/// </summary>
float originalWidth = 1024;
float originalHeight = 768;

/// <summary>
/// Per-axis factors rebuilt at the start of each OnGUI. Besides feeding the GUI matrix, scale.x and
/// scale.y are also added to many rect origins, so on a 2048x1536 screen a button at 793 sits at
/// 795 in layout units before the matrix scales it.
/// </summary>
private Vector3 scale;

/// <summary>
/// Found in Start and sent button-sound messages by name, so an FXSound object has to exist in the
/// scene before any button is pressed.
/// </summary>
private FXSound myFxSound;

/// <summary>
/// Images for the four navigation buttons; texture1 is replaced at runtime, so its inspector value
/// is kept in tempTexture1.
/// </summary>
public Texture texture1;
public Texture texture2;
public Texture texture3;
public Texture texture4;
public Texture texture5;
public Texture ctexture1;

/// <summary>
/// Holds the value texture1 had in Start, so OnGUI can put it back whenever selGridInt is not 0.
/// </summary>
private Texture tempTexture1;

// Background & GUISkin Stuff

public Texture frameTexture;
public Texture backgroundframeTexture;

/// <summary>
/// Switched in turn during OnGUI: bgSkin for the backdrop, skin for the navigation buttons,
/// raceSkin for the race panel and updateSkin at the end of DisplaySelectedCar.
/// </summary>
public GUISkin bgSkin;
public GUISkin skin;
public GUISkin raceSkin;
public GUISkin updateSkin;

/// <summary>
/// Panel selector; 0, which is also the default int value, makes OnGUI draw the car and track
/// panel, and the first navigation button sets it to 0.
/// </summary>
public int selGridInt;
   
//Choose Race
public Texture raceBtnTexture;
public Texture raceBtnSelectorTexture;
public Texture backGroundTexture;
public Font  textFont;

private bool bol;

//Tracks
public Texture  trackTexture1;
public Texture  trackTexture2;
public Texture  trackTexture3;
public Texture  trackTexture4;


//Choose Car
public Texture  carTexture1;
public Texture  carTexture2;
public Texture  carTexture3;
public Texture  carTexture4;
public Texture  carTexture5;
public Texture  carTexture6;
/// <summary>
/// Single image stretched to different widths in DisplaySelectedCar to draw three horizontal bars.
/// </summary>
public Texture2D  texture;


//Car Performance Update Buttons
private bool accelerationUpdateVisible  = true;
private bool speedUpdateVisible  = true;
private bool brakesUpdateVisible  = true;

public virtual void Awake(){
	
		 
}


public virtual void Update(){
	
	 
}

public virtual void Start(){
	// Hands the screen sleep timeout back to the device's own setting while the menu is shown.
	Screen.sleepTimeout = SleepTimeout.SystemSetting;

    myFxSound = FindObjectOfType(typeof(FXSound)) as FXSound;
updateBtnsVisible();

    // Stops the device activity indicator, such as the one startIndicator starts.
    Handheld.StopActivityIndicator();
	 
    // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install gets a lap count of 1,
    // which the track panel then shows.
    if(PlayerPrefs.GetInt("NumberofLap")==0)
        PlayerPrefs.SetInt("NumberofLap",1);

    tempTexture1 = texture1;
	 
}
	
 
	
public virtual void OnGUI () {



    GUI.skin.font = textFont;
    GUI.skin = skin;
    // Example: a 1280x720 screen gives scale (1.25, 0.9375, 1).
    scale.x = Screen.width / originalWidth; // calculate hor scale
    scale.y = Screen.height / originalHeight; // calculate vert scale
    scale.z = 1;
    // Saved so it can be restored at the end of the method; otherwise the scaled matrix would
    // carry over into later GUI drawing.
    var svMat = GUI.matrix; // save current matrix
    // substitute matrix - only scale is altered from standard
    GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
      
        GUI.skin = bgSkin;
        GUI.Box (new Rect (0, 0, 1024, 768), string.Empty);

        // All four buttons take their size from texture1, so when texture1 is swapped for
        // ctexture1 the size of every button follows it.
        if(GUI.Button(new Rect(scale.x+ 793,scale.y+ 132,texture1.width,texture1.height),texture1,GUIStyle.none))
        {
        selGridInt = 0;

        myFxSound.SendMessage("buttonPressed_Menu");

        }
		
        if(GUI.Button(new Rect(scale.x+ 793,scale.y+ 243,texture1.width,texture1.height),texture2,GUIStyle.none))
        {
		// The target scene name is stored in Loading.levelName before switching to the scene named
		// Loading; the race button uses the same pattern.
		Loading.levelName = "Car Garage";
		Application.LoadLevel("Loading");

        // Application.LoadLevel completes later in the frame, so this sound message still runs
        // after the load call.
        myFxSound.SendMessage("buttonPressed_Menu");

        }
		
        if(GUI.Button(new Rect(scale.x+ 793,scale.y+ 355,texture1.width,texture1.height),texture3,GUIStyle.none))
        {

        Application.LoadLevel("Tracks");

        myFxSound.SendMessage("buttonPressed_Menu");

        }

        if(GUI.Button(new Rect(scale.x+ 793,scale.y+ 468,texture1.width,texture1.height),texture4,GUIStyle.none))
        {

        Application.LoadLevel("Settings");

        myFxSound.SendMessage("buttonPressed_Menu");

        }

        // Runs after the buttons are drawn, so the swapped image appears from the next OnGUI pass
        // onward.
        if( selGridInt==0)
        texture1 = ctexture1;
        else
        texture1 = tempTexture1;
       
        GUI.skin = raceSkin;
        if ( selGridInt==0)
        {
        GUI.Box (new Rect (scale.x-5,0,frameTexture.width,frameTexture.height), frameTexture,GUIStyle.none);

        bol = false;

        // The car panel draws first, and its last step sets GUI.skin to updateSkin, so
        // DisplayTracks and the coin and win labels below all use that skin.
        DisplaySelectedCar();

        DisplayTracks();
                    
        }
        //
        // Gold Coins &  Wins
        //

        GUI.Label(new Rect(scale.x+900,scale.y+ 15, 350, 200), PlayerPrefs.GetInt("Toatal Coins").ToString());
			
        // Both totals are read from PlayerPrefs on every pass, so upgrades and race results show
        // without any refresh call; a missing key shows 0.
        GUI.Label(new Rect(scale.x+960,scale.y+ 60, 350, 200), PlayerPrefs.GetInt("Race Wins").ToString());
    
  
    // restore matrix before returning
    GUI.matrix = svMat;
}

/// <summary>
/// Draws the car panel and the race button. RepeatButton reports true on each pass while it is
/// held, and on such a pass the method plays a sound, draws the selector overlay, picks the race
/// scene from SelectedTrack 0 to 3 and loads the Loading scene. A SelectedTrack outside 0 to 3
/// leaves Loading.levelName at its earlier value. CarNumber 0 to 5 then picks the car image and
/// three bar widths; any other value draws no car.
/// </summary>
public virtual void DisplaySelectedCar(){

            GUI.Box (new Rect (scale.x-3,0,frameTexture.width,frameTexture.height),backgroundframeTexture ,GUIStyle.none);

            if (GUI.RepeatButton (new Rect (scale.x +790,scale.y+ 600, raceBtnTexture.width-150, raceBtnTexture.height), raceBtnTexture)) {
                
                myFxSound.SendMessage("buttonPressed_Race");

            // Drawn only on a pass where the button reports pressed, as a highlight over it.
            GUI.DrawTexture(new Rect(scale.x+795, scale.y+ 602, raceBtnSelectorTexture.width-160, raceBtnSelectorTexture.height -32), raceBtnSelectorTexture);
			
            if(PlayerPrefs.GetInt("SelectedTrack") == 0)
            {
				Loading.levelName = "CarScene";
            }
            else if(PlayerPrefs.GetInt("SelectedTrack") == 1)
            {
				Loading.levelName = "desrt";
            }
			 else if(PlayerPrefs.GetInt("SelectedTrack") == 2)
			{
				Loading.levelName = "Map3";
			}
			else if(PlayerPrefs.GetInt("SelectedTrack") == 3)
			{
				Loading.levelName = "Map4";
			}

            Application.LoadLevel("Loading");
			            }

            // Each branch draws the car image and three bars at x 385, 402 and 418 and y 519, 574
            // and 626, with widths that differ per car, for example 150, 10 and 73 for car 0 or
            // 220, 190 and 220 for car 5; each bar is texture.height minus 20 tall.
            if(PlayerPrefs.GetInt("CarNumber") == 0)
            {
				
		   GUI.DrawTexture(new Rect(scale.x+ 40,scale.y+ 450,350,250), carTexture1);
		   GUI.DrawTexture(new Rect(scale.x+385,scale.y+ 519,150,(texture.height-20)), texture);
		   
		   GUI.DrawTexture(new Rect(scale.x+402,scale.y+ 574,10,(texture.height-20)), texture);
		   
		   GUI.DrawTexture(new Rect(scale.x+418,scale.y+ 626,73,(texture.height-20)), texture);
            }
            else if(PlayerPrefs.GetInt("CarNumber") == 1)
            {
              	
			  GUI.DrawTexture(new Rect(scale.x+ 40,scale.y+ 450,320,220), carTexture2);
			  GUI.DrawTexture(new Rect(scale.x+385,scale.y+ 519,100,(texture.height-20)), texture);
		   
			  GUI.DrawTexture(new Rect(scale.x+402,scale.y+ 574,140,(texture.height-20)), texture);
		   
			  GUI.DrawTexture(new Rect(scale.x+418,scale.y+ 626,73,(texture.height-20)), texture);
            }
            else if(PlayerPrefs.GetInt("CarNumber") == 2)
            {
              
			  GUI.DrawTexture(new Rect(scale.x+ 50,scale.y+ 450,320,220), carTexture3);
			  
			   GUI.DrawTexture(new Rect(scale.x+385,scale.y+ 519,130,(texture.height-20)), texture);
		   
			   GUI.DrawTexture(new Rect(scale.x+402,scale.y+ 574,200,(texture.height-20)), texture);
		   
			   GUI.DrawTexture(new Rect(scale.x+418,scale.y+ 626,200,(texture.height-20)), texture);
            }
            else if(PlayerPrefs.GetInt("CarNumber") == 3)
            {
             
			 GUI.DrawTexture(new Rect(scale.x+ 50,scale.y+ 450,350,250), carTexture4);
			 
			  
			  GUI.DrawTexture(new Rect(scale.x+385,scale.y+ 519,180,(texture.height-20)), texture);
		   
			  GUI.DrawTexture(new Rect(scale.x+402,scale.y+ 574,100,(texture.height-20)), texture);
		   
			  GUI.DrawTexture(new Rect(scale.x+418,scale.y+ 626,145,(texture.height-20)), texture);
            }
            else if(PlayerPrefs.GetInt("CarNumber") == 4)
            {
			    GUI.DrawTexture(new Rect(scale.x+ 40,scale.y+ 450,350,250), carTexture5);
			   

			   GUI.DrawTexture(new Rect(scale.x+385,scale.y+ 519,200,(texture.height-20)), texture);
		   
			   GUI.DrawTexture(new Rect(scale.x+402,scale.y+ 574,220,(texture.height-20)), texture);
		   
			   GUI.DrawTexture(new Rect(scale.x+418,scale.y+ 626,220,(texture.height-20)), texture);
            }
            else if(PlayerPrefs.GetInt("CarNumber") == 5)
            {
            
			GUI.DrawTexture(new Rect(scale.x+ 40,scale.y+ 450,350,250), carTexture6);
			   GUI.DrawTexture(new Rect(scale.x+385,scale.y+ 519,220,(texture.height-20)), texture);
		   
			   GUI.DrawTexture(new Rect(scale.x+402,scale.y+ 574,190,(texture.height-20)), texture);
		   
			   GUI.DrawTexture(new Rect(scale.x+418,scale.y+ 626,220,(texture.height-20)), texture);
            }
        
            GUI.skin = updateSkin;

            if(accelerationUpdateVisible)
            {
            }
   
}

/// <summary>
/// Shows the selected track's image, name and details. The label style is a copy of the current
/// skin's label, so changing fontSize here leaves the skin unchanged; the size is 45, or 38 for
/// track 0. Track images are drawn with GUI.Button, but the result is ignored, so clicking them
/// does nothing. The lap label reads NumberofLap, which Start sets to 1 when it is missing; the
/// other two labels are fixed text for each track. A SelectedTrack outside 0 to 3 draws nothing.
/// </summary>
public virtual void DisplayTracks(){

            GUIStyle myLabelStyle = new GUIStyle(GUI.skin.label);
            myLabelStyle.fontSize = 45;
			

            if (PlayerPrefs.GetInt("SelectedTrack") == 0)

            {
            myLabelStyle.fontSize = 38;
           GUI.Button (new Rect (scale.x +360,scale.y+ 210, 400,400),trackTexture1,GUIStyle.none);

            GUI.Label(new Rect(scale.x+35 ,scale.y+184 , 1000, 1000), "Mountain Valley", myLabelStyle);
			 GUI.Label(new Rect(scale.x+230 ,scale.y+250 , 600, 600), PlayerPrefs.GetInt("NumberofLap").ToString());
            GUI.Label(new Rect(scale.x+200 ,scale.y+305 , 600, 600), "4");
            GUI.Label(new Rect(scale.x+170 ,scale.y+360 , 600, 600), "2.05 Miles");
            }
            else if (PlayerPrefs.GetInt("SelectedTrack") == 1)
            {
                GUI.Button (new Rect (scale.x+380 ,scale.y+ 180, 380,380),trackTexture2,GUIStyle.none);

                GUI.Label(new Rect(scale.x+50 ,scale.y+180 , 1000, 1000), "Desert", myLabelStyle);
				GUI.Label(new Rect(scale.x+230 ,scale.y+250 , 600, 600), PlayerPrefs.GetInt("NumberofLap").ToString());
            GUI.Label(new Rect(scale.x+200 ,scale.y+305 , 600, 600), "4");
            GUI.Label(new Rect(scale.x+170 ,scale.y+360 , 600, 600), "3.5 Miles");
            }

            else if (PlayerPrefs.GetInt("SelectedTrack") == 2)
            {
                GUI.Button (new Rect (scale.x +370,scale.y+ 180, 400,400),trackTexture3,GUIStyle.none);

                GUI.Label(new Rect(scale.x+50 ,scale.y+180 , 1000, 1000), "City", myLabelStyle);
				GUI.Label(new Rect(scale.x+230 ,scale.y+250 , 600, 600), PlayerPrefs.GetInt("NumberofLap").ToString());
            GUI.Label(new Rect(scale.x+200 ,scale.y+305 , 600, 600), "4");
            GUI.Label(new Rect(scale.x+170 ,scale.y+360 , 600, 600), "4.5 Miles");
            }
            else if (PlayerPrefs.GetInt("SelectedTrack") == 3)
            {
                GUI.Button (new Rect (scale.x +370,scale.y+ 180, 400,400),trackTexture4,GUIStyle.none);

                GUI.Label(new Rect(scale.x+50 ,scale.y+180 , 1000, 1000), "Sky", myLabelStyle);
				GUI.Label(new Rect(scale.x+230 ,scale.y+250 , 600, 600), PlayerPrefs.GetInt("NumberofLap").ToString());
            GUI.Label(new Rect(scale.x+200 ,scale.y+305 , 600, 600), "4");
            GUI.Label(new Rect(scale.x+170 ,scale.y+360 , 600, 600), "4.5 Miles");
            }

}


/// <summary>
/// Buys one acceleration step for CarNumber 0, 1 or 2. If the stored stat is below 426 and at least
/// 1000 coins are stored, it adds 142 to the stat and takes 1000 coins; starting from 0 that takes
/// three purchases (142, 284, 426). Example: 2500 coins and a stat of 142 become 1500 and 284. At
/// 426 or more it logs instead, and CarNumber 3 to 5 match no branch. Every call ends with
/// updateBtnsVisible.
/// </summary>
public virtual void UpdateCarAcceleration(){
    if(PlayerPrefs.GetInt("CarNumber") == 0)
    {
        if(PlayerPrefs.GetInt("Car1 Acceleration") < 426)
        {
            // The coin check comes before either key is written, so with too few coins nothing
            // changes and nothing is logged.
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car1 Acceleration", PlayerPrefs.GetInt("Car1 Acceleration") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
            Debug.Log( "Fully Upgraded");
    }

    if(PlayerPrefs.GetInt("CarNumber") == 1)
    {
        if(PlayerPrefs.GetInt("Car2 Acceleration") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car2 Acceleration", PlayerPrefs.GetInt("Car2 Acceleration") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
          Debug.Log( "Fully Upgraded");
    }

    if(PlayerPrefs.GetInt("CarNumber") == 2)
    {
        if(PlayerPrefs.GetInt("Car3 Acceleration") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car3 Acceleration", PlayerPrefs.GetInt("Car3 Acceleration") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
           Debug.Log( "Fully Upgraded");
    }
    updateBtnsVisible();
}

/// <summary>
/// Same rule as UpdateCarAcceleration, applied to the Car1 to Car3 Speed keys.
/// </summary>
public virtual void UpdateCarSpeed(){
    if(PlayerPrefs.GetInt("CarNumber") == 0)
    {
        if(PlayerPrefs.GetInt("Car1 Speed") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car1 Speed", PlayerPrefs.GetInt("Car1 Speed") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
          Debug.Log( "Fully Upgraded");
    }

    if(PlayerPrefs.GetInt("CarNumber") == 1)
    {
        if(PlayerPrefs.GetInt("Car2 Speed") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car2 Speed", PlayerPrefs.GetInt("Car2 Speed") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
           Debug.Log( "Fully Upgraded");
    }

    if(PlayerPrefs.GetInt("CarNumber") == 2)
    {
        if(PlayerPrefs.GetInt("Car3 Speed") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car3 Speed", PlayerPrefs.GetInt("Car3 Speed") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
           Debug.Log( "Fully Upgraded");
    }
    updateBtnsVisible();
}

/// <summary>
/// Same rule as UpdateCarAcceleration, applied to the Brakes keys.
/// </summary>
public virtual void UpdateCarBrakes(){
    if(PlayerPrefs.GetInt("CarNumber") == 0)
    {
        if(PlayerPrefs.GetInt("Car1 Brakes") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car1 Brakes", PlayerPrefs.GetInt("Car1 Brakes") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
          Debug.Log( "Fully Upgraded");
    }

    if(PlayerPrefs.GetInt("CarNumber") == 1)
    {
        if(PlayerPrefs.GetInt("Car2 Brakes") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car2 Brakes", PlayerPrefs.GetInt("Car2 Brakes") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
          Debug.Log( "Fully Upgraded");
    }

    if(PlayerPrefs.GetInt("CarNumber") == 2)
    {
        if(PlayerPrefs.GetInt("Car3 Brakes") < 426)
        {
            if (PlayerPrefs.GetInt("Toatal Coins") >= 1000)
            {
                PlayerPrefs.SetInt("Car3 Brakes", PlayerPrefs.GetInt("Car3 Brakes") + 142);
                PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") - 1000);
            }
        }
        else
           Debug.Log( "Fully Upgraded");
    }
    updateBtnsVisible();
}

/// <summary>
/// A coroutine, so it needs StartCoroutine to run. It sets the small Android indicator style,
/// starts the indicator and yields once before forcing a garbage collection.
/// </summary>
public virtual IEnumerator startIndicator() {
    Handheld.SetActivityIndicatorStyle( AndroidActivityIndicatorStyle.Small);
    Handheld.StartActivityIndicator();
    yield return new WaitForSeconds(0f);
    System.GC.Collect();
}

/// <summary>
/// For CarNumber 0 to 2, clears the flag of each stat whose stored value equals 426, which is
/// reached after three 142-point upgrades from 0; no flag is set back to true here.
/// </summary>
public virtual void updateBtnsVisible(){
    
    
if(PlayerPrefs.GetInt("CarNumber") == 0)
{
    if(PlayerPrefs.GetInt("Car1 Acceleration") == 426)
        accelerationUpdateVisible = false;

    if(PlayerPrefs.GetInt("Car1 Speed") == 426)
        speedUpdateVisible = false;

    if(PlayerPrefs.GetInt("Car1 Brakes") == 426)
        brakesUpdateVisible = false;
}
if(PlayerPrefs.GetInt("CarNumber") == 1)
{
    if(PlayerPrefs.GetInt("Car2 Acceleration") == 426)
        accelerationUpdateVisible = false;

    if(PlayerPrefs.GetInt("Car2 Speed") == 426)
        speedUpdateVisible = false;

    if(PlayerPrefs.GetInt("Car2 Brakes") == 426)
        brakesUpdateVisible = false;
}
if(PlayerPrefs.GetInt("CarNumber") == 2)
{
    if(PlayerPrefs.GetInt("Car3 Acceleration") == 426)
        accelerationUpdateVisible = false;

    if(PlayerPrefs.GetInt("Car3 Speed") == 426)
        speedUpdateVisible = false;

    if(PlayerPrefs.GetInt("Car3 Brakes") == 426)
        brakesUpdateVisible = false;
}

}
}
