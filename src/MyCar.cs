/*
 * Drives the player's car through a race: after a countdown, each frame it turns device tilt and
 * on-screen buttons into wheel torque, steering and braking, shifts gears from wheel speed, and
 * updates the clock, wrong-way alert, speed and position texts. Start reads the chosen car, track
 * and transmission from PlayerPrefs and caches the music, sound and four AI scripts. Until
 * CarCamera.gameRunning is true, Update only keeps resetting startTime. StopCar ranks all five
 * finish times, pays coins, and two seconds later sets gameFinished. That flag makes OnGUI swap
 * the driving controls for a results table whose buttons unlock the next track and reload a scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MyCar : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can read it without a reference. It stays false through the
	/// countdown, and every driving step in Update waits for it.
	/// </summary>
	[NonSerialized]
	public static bool Go;

	public WheelCollider FrontLeftWheel;

	public WheelCollider FrontRightWheel;

	public WheelCollider RareLeftWheel;

	public WheelCollider RareRightWheel;

	/// <summary>
	/// Throttle input. 1 drives forward, -1 comes from the brake button, and 0 coasts. Update
	/// multiplies the motor torque by it.
	/// </summary>
	private float Value;

	public GameObject myCar;

	/// <summary>
	/// True in automatic mode, where Update forces Value to 1 every frame. The brake button clears
	/// it while held.
	/// </summary>
	private bool Auto;

	private Music myMusic;

	public float[] GearRatio;

	/// <summary>
	/// Index into GearRatio, chosen by ShiftGears.
	/// </summary>
	private int CurrentGear;

	public float EngineTorque = 3000f;

	private float MaxEngineRPM = 4000f;

	private float MinEngineRPM = 1000f;

	private float EngineRPM;

	private int AccelerateVal;

	public TextMesh Text;

	private float _originalRotX;

	private float _originalRotZ;

	private float _originalPosX;

	private float _originalPosY;

	private float _originalPosZ;

	/// <summary>
	/// Whole seconds of Time.time at which the countdown began. Update keeps moving it forward
	/// while the game is not yet running.
	/// </summary>
	private int startTime;

	/// <summary>
	/// Countdown seconds. It stops changing at 5 once Go is set, so Update subtracts it to start
	/// the race clock at zero.
	/// </summary>
	private int time;

	public Font textFont2;

	private int min;

	private int sec;

	private int fraction;

	[HideInInspector]
	public float timeCount;

	public GUIText timeCounter;

	public GUIText LapCount;

	public GUIText Alert;

	public GUIText speedKm;

	private int speedK;

	public GUIText CarPositionText;

	private bool gameFinished;

	private bool isPause;

	private int brakeFactor;

	public Material brakeLights;

	public Transform[] checkPointArray;

	[NonSerialized]
	public static int currentCheckpoint;

	[NonSerialized]
	public static int currentLap;

	[NonSerialized]
	public static Vector3 startPos;

	private checkPoints point;

	[NonSerialized]
	public static int carPositionIndicator;

	[NonSerialized]
	public static int carPosition;

	[HideInInspector]
	public bool wrongWay;

	[HideInInspector]
	public bool poistionDisplay = true;

	public float throttle;

	private bool hasWheelContact;

	public Transform frontLeftWheel;

	public Transform frontRightWheel;

	public Transform backLeftWheel;

	public Transform backRightWheel;

	/// <summary>
	/// Filled by StopCar with five finish times: the four AI cars in slots 0 to 3 and the player in
	/// slot 4. It is then sorted ascending, so slot 0 holds the winner's time.
	/// </summary>
	private UnityScript.Lang.Array positionArray = new UnityScript.Lang.Array();

	/// <summary>
	/// Maps each finish time to the racer's display name. Keys must be distinct, because
	/// Hashtable.Add throws on a duplicate.
	/// </summary>
	private Hashtable racerNames = new Hashtable();

	/// <summary>
	/// The player's finish time. object.Equals compares it by value against the sorted times.
	/// </summary>
	private float finishedTime;

	private AI_Script AICar;

	private AI_Script1 AICar2;

	private AI_Script2 AICar3;

	private AI_Script3 AICar4;

	private MiniCameraScript miniCamera;

	[NonSerialized]
	public static bool gamePause;

	/// <summary>
	/// Per-track constant that StopCar adds to the player's time, minus an AI car's position, to
	/// estimate a finish time for an AI car that has not finished.
	/// </summary>
	private float checkNumber;

	public float distanceTravelled;

	/// <summary>
	/// OnGUI lays out for a 1024x768 screen and scales to the real one.
	/// </summary>
	private float originalWidth = 1024f;

	private float originalHeight = 768f;

	private Vector3 scale;

	public GUISkin skin;

	public GUISkin resetSkin;

	public GUISkin brakeSkin;

	public GUISkin pauseSkin;

	public GUISkin finishSkin;

	public GUISkin trophySkin;

	public GUISkin leftSkin;

	public GUISkin rightSkin;

	private bool showTrophy;

	/// <summary>
	/// Scratch list of the four AI progress values, sorted each frame by DisplayCarPosition.
	/// </summary>
	private UnityScript.Lang.Array CarPosition = new UnityScript.Lang.Array();

	private bool displayCarPosition;

	private FXSound myFxSound;

	public virtual void Start()
	{
		// Tilt steering gives no touch input, so the screen would otherwise dim mid-race.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		myFxSound = FindObjectOfType(typeof(FXSound)) as FXSound;
		showTrophy = false;
		print(PlayerPrefs.GetInt("tranmission"));
		// A stored value of 0 means manual mode, where the accelerate button must be held. Any
		// other value is automatic.
		if (PlayerPrefs.GetInt("tranmission") == 0)
		{
			Auto = false;
		}
		else
		{
			Auto = true;
		}
		myMusic = FindObjectOfType(typeof(Music)) as Music;
		myMusic.SendMessage("gamePlaySound");
		myMusic.SendMessage("playCarSound");
		MyCar.Go = false;
		displayCarPosition = true;
		// Clears assets left over from the previous scene after loading.
		Resources.UnloadUnusedAssets();
		MyCar.gamePause = false;
		if (PlayerPrefs.GetInt("CarNumber") == 3 || PlayerPrefs.GetInt("CarNumber") == 4 || PlayerPrefs.GetInt("CarNumber") == 5)
		{
			SkiddingScript.skidAt = 20;
		}
		else
		{
			SkiddingScript.skidAt = 20;
		}
		setCenterOfMass();
		Handheld.StopActivityIndicator();
		// These statics outlive a scene reload, so a replay must reset them here.
		MyCar.currentLap = 0;
		MyCar.currentCheckpoint = 0;
		MyCar.carPositionIndicator = 0;
		// Euler angles in degrees, which resetCar passes back into Quaternion.Euler.
		_originalRotX = transform.rotation.eulerAngles.x;
		_originalRotZ = transform.rotation.eulerAngles.z;
		_originalPosX = transform.position.x;
		_originalPosY = transform.position.y;
		_originalPosZ = transform.position.z;
		startTime = (int)Time.time;
		MyCar.startPos = transform.position;
		AICar = FindObjectOfType(typeof(AI_Script)) as AI_Script;
		AICar2 = FindObjectOfType(typeof(AI_Script1)) as AI_Script1;
		AICar3 = FindObjectOfType(typeof(AI_Script2)) as AI_Script2;
		AICar4 = FindObjectOfType(typeof(AI_Script3)) as AI_Script3;
		miniCamera = FindObjectOfType(typeof(MiniCameraScript)) as MiniCameraScript;
		AccelerateVal = 35;
		// Car numbers not listed keep the EngineTorque set in the inspector.
		int carNumber = PlayerPrefs.GetInt("CarNumber");
		if (carNumber == 0)
		{
			EngineTorque = 500f;
		}
		else if (carNumber == 1)
		{
			EngineTorque = 400f;
		}
		else if (carNumber == 2)
		{
			EngineTorque = 500f;
		}
		else if (carNumber == 3)
		{
			EngineTorque = 450f;
		}
		else if (carNumber == 4)
		{
			EngineTorque = 600f;
		}
		else if (carNumber == 5)
		{
			EngineTorque = 700f;
		}
		brakeFactor = 1500;
		if (PlayerPrefs.GetInt("SelectedTrack") == 0)
		{
			checkNumber = 124.2f;
		}
		else if (PlayerPrefs.GetInt("SelectedTrack") == 1)
		{
			checkNumber = 225.2f;
		}
		else if (PlayerPrefs.GetInt("SelectedTrack") == 2)
		{
			checkNumber = 310.2f;
		}
		else
		{
			checkNumber = 610.2f;
		}
		myMusic.SendMessage("adjustVolume");
		// The stored quality value is used directly as the shadow distance.
		QualitySettings.shadowDistance = PlayerPrefs.GetInt("Quality Settings");
	}

	public virtual void Update()
	{
		// While the game is not running, keep moving startTime forward so that the countdown
		// starts from 0 when the game does start.
		if (!CarCamera.gameRunning)
		{
			startTime = (int)Time.time;
			return;
		}
		if (!MyCar.Go)
		{
			// The text shows 0 to 3, then "Go!" at 4. At 5 the race starts and the pitch is reset
			// so the engine sound starts from idle.
			time = (int)(Time.time - startTime);
			Text.text = time.ToString();
			if (time == 4)
			{
				Text.text = "Go!";
			}
			if (time == 5)
			{
				Text.text = string.Empty;
				MyCar.Go = true;
				Music.car_SoundPitch = 0;
				myMusic.SendMessage("adjustCarFX");
			}
		}
		if (MyCar.Go)
		{
			if (Auto)
			{
				Value = 1;
			}
			if (!gameFinished)
			{
				// A negative dot product means the car faces more than 90 degrees away from the
				// direction of the checkpoint it is heading for.
				if (Vector3.Dot(checkPointArray[MyCar.currentCheckpoint].transform.forward, myCar.transform.forward) < 0)
				{
					wrongWay = true;
					Alert.text = "Wrong Way";
				}
				else
				{
					wrongWay = false;
					Alert.text = string.Empty;
				}
			}
			// Seconds since Go. For example, with startTime 10 and time frozen at 5, Time.time
			// 27.5 gives 12.5, shown as 00:12:50.
			timeCount = Time.time - time - startTime;
			min = (int)(timeCount / 60f);
			sec = (int)(timeCount % 60f);
			// Hundredths of a second: 12.5 * 100 % 100 = 50.
			fraction = (int)(timeCount * 100 % 100f);
			if (!gameFinished)
			{
				timeCounter.text = string.Format("{0:00}:{1:00}:{2:00}", min, sec, fraction);
				DisplayCarPosition();
			}
			else
			{
				timeCounter.text = string.Empty;
			}
			// Drag rises with speed. For example, 50 m/s gives 0.2.
			rigidbody.drag = rigidbody.velocity.magnitude / 250;
			// Engine speed is the average of the front wheels' rpm times the current gear ratio,
			// because only the front wheels are driven.
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
			ShiftGears();
			if (hasWheelContact)
			{
				// Pitch grows from 0.25 at idle. For example, 2000 rpm / 4000 + 0.25 = 0.75. It is
				// capped at 4 below.
				Music.car_SoundPitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 0.25f;
				myMusic.SendMessage("adjustPitch");
			}
			if (Music.car_SoundPitch > 4f)
			{
				Music.car_SoundPitch = 4f;
			}
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 95f / 100;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * 95f / 100;
			// Torque is divided by the gear ratio and scaled by Value. For example, 500 / 2 * 1 =
			// 250. Brake input reverses it.
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * Value;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * Value;
			if (!gameFinished)
			{
				// The sideways tilt reading times 15 gives the steering angle in degrees. A tilt
				// of 0.5 steers 7.5 degrees.
				FrontLeftWheel.steerAngle = 15f * Input.acceleration.x;
				FrontRightWheel.steerAngle = 15f * Input.acceleration.x;
			}
			if (PlayerPrefs.GetInt("SelectedTrack") == 0)
			{
				// On track 0, at the two carPosition values checked here, drag switches to 1.4
				// above the speed threshold and to 0.4 below it. This replaces the speed-based
				// drag set above.
				if (MyCar.carPosition == 76)
				{
					if (!(rigidbody.velocity.magnitude <= 40))
					{
						rigidbody.drag = 1.4f;
					}
					else
					{
						rigidbody.drag = 0.4f;
					}
				}
				else if (MyCar.carPosition == 123)
				{
					if (!(rigidbody.velocity.magnitude <= 30))
					{
						rigidbody.drag = 1.4f;
					}
					else
					{
						rigidbody.drag = 0.4f;
					}
				}
				else
				{
					rigidbody.drag = rigidbody.velocity.magnitude / 250;
				}
			}
			if (!displayCarPosition)
			{
				CarPositionText.text = string.Empty;
			}
		}
	}

	/// <summary>
	/// Changes gear only when the engine speed is outside the Min to Max range. If no ratio fits,
	/// the gear stays the same.
	/// </summary>
	public virtual void ShiftGears()
	{
		int gear;
		if (EngineRPM >= MaxEngineRPM)
		{
			gear = CurrentGear;
			// Upshift: take the first ratio that brings the front-left wheel below MaxEngineRPM.
			// For example, with ratios {4, 3, 2} and a wheel at 1200 rpm, 4 gives 4800, which is
			// too high, and 3 gives 3600, so gear index 1 is chosen.
			for (int i = 0; i < GearRatio.Length; i++)
			{
				if (!(FrontLeftWheel.rpm * GearRatio[i] >= MaxEngineRPM))
				{
					gear = i;
					break;
				}
			}
			CurrentGear = gear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			gear = CurrentGear;
			// Downshift: search from the last ratio back toward the first, and take the first one
			// that lifts the wheel above MinEngineRPM.
			for (int j = GearRatio.Length - 1; j >= 0; j--)
			{
				if (!(FrontLeftWheel.rpm * GearRatio[j] <= MinEngineRPM))
				{
					gear = j;
					break;
				}
			}
			CurrentGear = gear;
		}
	}

	public virtual void OnGUI()
	{
		// For example, a 2048x1536 screen gives a scale of 2 on both axes, so every rect below is
		// drawn at twice its size.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		// Saved so it can be restored at the end and other GUI drawing is not left scaled.
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		// Nothing is drawn before Go or while the pause menu is open.
		if (MyCar.Go && !PauseController.showPauseMenu)
		{
			AudioListener.pause = false;
			if (!gameFinished)
			{
				GUI.Box(new Rect(scale.x + 1, scale.y, 1024, 768), string.Empty);
				if (PlayerPrefs.GetInt("tranmission") == 0)
				{
					// RepeatButton returns true on every frame the button is held, so the car
					// drives only while it is pressed. On release, Value drops back to 0.
					if (GUI.RepeatButton(new Rect(scale.x + 885, scale.y + 570, 95, 173), string.Empty))
					{
						if (!gameFinished && !MyCar.gamePause)
						{
							Value = 1;
						}
					}
					else
					{
						Value = 0;
					}
				}
				GUI.skin = pauseSkin;
				if (GUI.RepeatButton(new Rect(scale.x - 1, scale.y + 450, 64, 64), string.Empty) && !MyCar.gamePause)
				{
					myFxSound.SendMessage("buttonPressed_Menu");
					myMusic.SendMessage("adjustVolume");
					Music.car_SoundPitch = 0;
					PauseController.showPauseMenu = true;
				}
				GUI.skin = brakeSkin;
				// While the brake is held, the brake lights turn on, the throttle is reversed, and
				// automatic mode is suspended. Above 15 m/s with a wheel on the ground, skidding
				// starts at once and drag jumps to 4.
				if (GUI.RepeatButton(new Rect(scale.x + 35, scale.y + 600, 95, 139), string.Empty))
				{
					if (!gameFinished && !MyCar.gamePause)
					{
						brakeLights.SetFloat("_Intensity", Mathf.Abs(1f));
						Auto = false;
						Value = -1;
						if (hasWheelContact && MyCar.Go && !(rigidbody.velocity.magnitude <= 15))
						{
							SkiddingScript.skidAt = 0;
							rigidbody.drag = 4;
						}
					}
				}
				else
				{
					// On release, the lights turn off, the skid threshold goes back to 20, and
					// automatic mode returns if the stored setting asks for it.
					brakeLights.SetFloat("_Intensity", Mathf.Abs(0f));
					SkiddingScript.skidAt = 20;
					if (PlayerPrefs.GetInt("tranmission") == 1)
					{
						Auto = true;
					}
				}
				GUI.skin = resetSkin;
				// Reset flips the car upright by clearing the x and z rotation parts, lifts it 0.1
				// units, and then lines it up with the checkpoint it is heading for.
				if (GUI.Button(new Rect(scale.x + 960, scale.y + 450, 64, 64), string.Empty))
				{
					Quaternion rotation = transform.rotation;
					rotation.z = 0f;
					transform.rotation = rotation;
					rotation = transform.rotation;
					rotation.x = 0f;
					transform.rotation = rotation;
					transform.Translate(0, 0.1f, 0);
					rigidbody.MoveRotation(checkPointArray[MyCar.currentCheckpoint].transform.rotation);
				}
				GUI.Label(new Rect(100, 42, 20, 50), LapCount.text);
				GUI.Label(new Rect(110, 42, 20, 50), "/" + PlayerPrefs.GetInt("NumberofLap"));
				GUI.Label(new Rect(920, 42, 100, 50), timeCounter.text);
				GUI.Label(new Rect(100, 95, 100, 50), CarPositionText.text);
				GUIStyle speedStyle = new GUIStyle();
				speedStyle.font = textFont2;
				speedStyle.normal.textColor = Color.white;
				GUI.Label(new Rect(915, 120, 10, 200), speedKm.text, speedStyle);
			}
			else
			{
				myMusic.SendMessage("adjustVolume");
				// The finish screen halts every AI car. It runs on each OnGUI call while
				// gameFinished is set.
				AICar.stopCar();
				AICar2.stopCar();
				AICar3.stopCar();
				AICar4.stopCar();
				Speedo.game = true;
				miniCamera.Destroy();
				GUI.skin = resetSkin;
				GUI.Box(new Rect(0, 0, 1024, 768), string.Empty);
				GUI.skin = finishSkin;
				if (GUI.Button(new Rect(scale.x + 670, scale.y + 150, 180, 165), "REPLAY"))
				{
					unlockTracks();
					CarCamera.gameRunning = false;
					MyCar.Go = false;
					Application.LoadLevel(Application.loadedLevel);
				}
				if (GUI.Button(new Rect(scale.x + 670, scale.y + 350, 180, 165), "MAIN MENU"))
				{
					unlockTracks();
					CarCamera.gameRunning = false;
					MyCar.Go = false;
					myMusic.SendMessage("menuSound");
					Loading.levelName = "MainMenu";
					Application.LoadLevel("Loading");
				}
				GUI.skin = brakeSkin;
				// Each row looks up the racer's name from its sorted finish time. StopCar fills
				// all five slots before it sets gameFinished, so the indexes exist.
				GUI.Label(new Rect(120, 192, 500, 200), racerNames[positionArray[0]].ToString());
				GUI.Label(new Rect(120, 257, 500, 200), racerNames[positionArray[1]].ToString());
				GUI.Label(new Rect(120, 326, 500, 200), racerNames[positionArray[2]].ToString());
				GUI.Label(new Rect(120, 393, 500, 200), racerNames[positionArray[3]].ToString());
				GUI.Label(new Rect(120, 458, 500, 200), racerNames[positionArray[4]].ToString());
				// The same min:sec:hundredths formatting as the race clock. For example, 75.37
				// gives 01:15:37.
				float raceTime = (float)positionArray[0];
				int raceMin = (int)(raceTime / 60f);
				int raceSec = (int)(raceTime % 60f);
				int raceFraction = (int)(raceTime * 100 % 100f);
				GUI.Label(new Rect(420, 192, 500, 200), string.Format("{0:00}:{1:00}:{2:00}", raceMin, raceSec, raceFraction));
				raceTime = (float)positionArray[1];
				raceMin = (int)(raceTime / 60f);
				raceSec = (int)(raceTime % 60f);
				raceFraction = (int)(raceTime * 100 % 100f);
				GUI.Label(new Rect(420, 257, 500, 200), string.Format("{0:00}:{1:00}:{2:00}", raceMin, raceSec, raceFraction));
				raceTime = (float)positionArray[2];
				raceMin = (int)(raceTime / 60f);
				raceSec = (int)(raceTime % 60f);
				raceFraction = (int)(raceTime * 100 % 100f);
				GUI.Label(new Rect(420, 326, 500, 200), string.Format("{0:00}:{1:00}:{2:00}", raceMin, raceSec, raceFraction));
				raceTime = (float)positionArray[3];
				raceMin = (int)(raceTime / 60f);
				raceSec = (int)(raceTime % 60f);
				raceFraction = (int)(raceTime * 100 % 100f);
				GUI.Label(new Rect(420, 393, 500, 200), string.Format("{0:00}:{1:00}:{2:00}", raceMin, raceSec, raceFraction));
				raceTime = (float)positionArray[4];
				raceMin = (int)(raceTime / 60f);
				raceSec = (int)(raceTime % 60f);
				raceFraction = (int)(raceTime * 100 % 100f);
				GUI.Label(new Rect(420, 458, 500, 200), string.Format("{0:00}:{1:00}:{2:00}", raceMin, raceSec, raceFraction));
				LapCount.text = string.Empty;
				Alert.text = string.Empty;
				CarPositionText.text = string.Empty;
				GUI.skin = trophySkin;
				if (showTrophy)
				{
					GUI.Box(new Rect(scale.x + 700, scale.y + 456, 197, 256), string.Empty);
				}
				// The unlock message appears while the next track's flag is still 0. unlockTracks
				// sets the flag only when REPLAY or MAIN MENU is pressed.
				if (PlayerPrefs.GetInt("SelectedTrack") == 0 && PlayerPrefs.GetInt("2ndTrack") == 0)
				{
					GUI.Label(new Rect(scale.x + 600, scale.y + 296, 500, 256), "Desert Track is UnLocked");
				}
				if (PlayerPrefs.GetInt("SelectedTrack") == 1 && PlayerPrefs.GetInt("3rdTrack") == 0)
				{
					GUI.Label(new Rect(scale.x + 600, scale.y + 296, 500, 256), "City Track is UnLocked");
				}
				if (PlayerPrefs.GetInt("SelectedTrack") == 2 && PlayerPrefs.GetInt("4rdTrack") == 0)
				{
					GUI.Label(new Rect(scale.x + 600, scale.y + 296, 500, 256), "Sky Track is UnLocked");
				}
			}
		}
		GUI.matrix = matrix;
	}

	/// <summary>
	/// Waits five seconds, then rights the car only when the z component of its rotation is outside
	/// -0.1 to 0.1.
	/// </summary>
	public virtual IEnumerator resetCar()
	{
		yield return new WaitForSeconds(5);
		if (!(myCar.rigidbody.rotation.z > 0.1f))
		{
			if (myCar.rigidbody.rotation.z >= -0.1f)
			{
				yield break;
			}
		}
		transform.rotation = Quaternion.Euler(new Vector3(_originalRotX, transform.rotation.eulerAngles.y, _originalRotZ));
	}

	public virtual IEnumerator StopCar()
	{
		displayCarPosition = false;
		MyCar.carPositionIndicator = 0;
		finishedTime = timeCount;
		poistionDisplay = false;
		if (AI_Script.RaceFinishTime != 0)
		{
			// Nudging an equal time apart keeps the Hashtable keys below distinct.
			if (AI_Script.RaceFinishTime == finishedTime || AI_Script.RaceFinishTime == AI_Script1.RaceFinishTime)
			{
				AI_Script.RaceFinishTime += 0.05f;
			}
			positionArray[0] = AI_Script.RaceFinishTime;
		}
		else
		{
			// Estimate for an AI car still racing: the player's time plus how far it is from
			// checkNumber. For example, 90 + (124.2 - 100) + 0.01 = 114.21. The offsets 0.01 to
			// 0.04 keep the estimates apart from one another.
			positionArray[0] = timeCount + (checkNumber - AI_Script.position) + 0.01f;
		}
		if (AI_Script1.RaceFinishTime != 0)
		{
			if (AI_Script1.RaceFinishTime == finishedTime)
			{
				AI_Script1.RaceFinishTime += 0.06f;
			}
			positionArray[1] = AI_Script1.RaceFinishTime;
		}
		else
		{
			positionArray[1] = timeCount + (checkNumber - AI_Script1.position) + 0.02f;
		}
		if (AI_Script2.RaceFinishTime != 0)
		{
			if (AI_Script2.RaceFinishTime == finishedTime || AI_Script2.RaceFinishTime == AI_Script.RaceFinishTime || AI_Script2.RaceFinishTime == AI_Script1.RaceFinishTime)
			{
				AI_Script2.RaceFinishTime += 0.07f;
			}
			positionArray[2] = AI_Script2.RaceFinishTime;
		}
		else
		{
			positionArray[2] = timeCount + (checkNumber - AI_Script2.position) + 0.03f;
		}
		if (AI_Script3.RaceFinishTime != 0)
		{
			if (AI_Script3.RaceFinishTime == finishedTime || AI_Script3.RaceFinishTime == AI_Script.RaceFinishTime || AI_Script3.RaceFinishTime == AI_Script1.RaceFinishTime || AI_Script3.RaceFinishTime == AI_Script2.RaceFinishTime)
			{
				AI_Script3.RaceFinishTime += 0.08f;
			}
			positionArray[3] = AI_Script3.RaceFinishTime;
		}
		else
		{
			positionArray[3] = timeCount + (checkNumber - AI_Script3.position) + 0.04f;
		}
		positionArray[4] = finishedTime;
		racerNames.Add(positionArray[4], "Player");
		racerNames.Add(positionArray[0], "Bruno");
		racerNames.Add(positionArray[1], "Kasia");
		racerNames.Add(positionArray[2], "Omar");
		racerNames.Add(positionArray[3], "Nell");
		// Ascending sort: the fastest time moves to index 0.
		positionArray.sort();
		int brakeFactor = 10000;
		// A strong force against the velocity slows the car sharply before it is stopped two
		// seconds later.
		rigidbody.AddForce(-brakeFactor * rigidbody.velocity);
		yield return new WaitForSeconds(2);
		gameFinished = true;
		rigidbody.velocity = Vector3.zero;
		// The finish screen draws no throttle or brake, so nothing else would take the throttle off.
		Auto = false;
		Value = 0;
		// The reward depends on where the player's time lands after sorting: 1500 coins, plus a
		// win and the trophy, for first place, 700 for second, 500 for third, and 200 otherwise.
		if (object.Equals(finishedTime, positionArray[0]))
		{
			int raceWins = PlayerPrefs.GetInt("Race Wins");
			raceWins++;
			PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") + 1500);
			showTrophy = true;
			PlayerPrefs.SetInt("Race Wins", raceWins);
		}
		else if (object.Equals(finishedTime, positionArray[1]))
		{
			PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") + 700);
		}
		else if (object.Equals(finishedTime, positionArray[2]))
		{
			PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") + 500);
		}
		else
		{
			PlayerPrefs.SetInt("Toatal Coins", PlayerPrefs.GetInt("Toatal Coins") + 200);
		}
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (checkPoints.collide)
		{
			Alert.text = string.Empty;
		}
		// Touching the object named TerrainAndTrees puts the car back on the track.
		if (col.gameObject.name == "TerrainAndTrees")
		{
			StartCoroutine(PutOnTrack());
		}
	}

	/// <summary>
	/// Ranks the player by comparing its progress indicator against the sorted AI values. For
	/// example, a value above all four AI values shows 1/5. When a value equals an AI value, no
	/// range matches and the previous text stays.
	/// </summary>
	public virtual void DisplayCarPosition()
	{
		if (poistionDisplay)
		{
			CarPosition[0] = AI_Script.carPosition;
			CarPosition[1] = AI_Script1.carPosition;
			CarPosition[2] = AI_Script2.carPosition;
			CarPosition[3] = AI_Script3.carPosition;
			CarPosition.sort();
			int aiLowest = (int)CarPosition[0];
			int aiSecond = (int)CarPosition[1];
			int aiThird = (int)CarPosition[2];
			int aiHighest = (int)CarPosition[3];
			if (MyCar.carPositionIndicator > aiHighest)
			{
				CarPositionText.text = "1/5";
			}
			if (MyCar.carPositionIndicator < aiLowest)
			{
				if (!gameFinished)
				{
					CarPositionText.text = "5/5";
				}
				else
				{
					CarPositionText.text = string.Empty;
				}
			}
			if (MyCar.carPositionIndicator < aiHighest && MyCar.carPositionIndicator > aiThird)
			{
				CarPositionText.text = "2/5";
			}
			if (MyCar.carPositionIndicator < aiThird && MyCar.carPositionIndicator > aiSecond)
			{
				CarPositionText.text = "3/5";
			}
			if (MyCar.carPositionIndicator < aiSecond && MyCar.carPositionIndicator > aiLowest)
			{
				CarPositionText.text = "4/5";
			}
		}
		else
		{
			CarPositionText.text = string.Empty;
		}
	}

	/// <summary>
	/// Shows the lap number and updates the stored clock parts from timeCount.
	/// </summary>
	public virtual void UpDateLap(int lap)
	{
		LapCount.text = lap.ToString();
		min = (int)(timeCount / 60f);
		sec = (int)(timeCount % 60f);
		fraction = (int)(timeCount * 100 % 100f);
	}

	public virtual void DisplayFinishPosition()
	{
	}

	/// <summary>
	/// Sets hasWheelContact if any contact is made by one of the four wheel colliders. Update and
	/// the brake use this flag to tell whether the car is grounded.
	/// </summary>
	public virtual void OnCollisionStay(Collision collision)
	{
		ContactPoint[] contacts = collision.contacts;
		for(int i = 0; i < contacts.Length; i++)
		{
			ContactPoint contactPoint = contacts[i];
			if (contactPoint.thisCollider.transform == frontLeftWheel)
			{
				hasWheelContact = true;
			}
			if (contactPoint.thisCollider.transform == frontRightWheel)
			{
				hasWheelContact = true;
			}
			if (contactPoint.thisCollider.transform == backLeftWheel)
			{
				hasWheelContact = true;
			}
			if (contactPoint.thisCollider.transform == backRightWheel)
			{
				hasWheelContact = true;
			}
		}
	}

	public virtual void OnCollisionExit(Collision collisionInfo)
	{
		// Any collision ending clears the flag. The next OnCollisionStay sets it again if a wheel
		// is still touching.
		hasWheelContact = false;
	}

	public virtual IEnumerator PutOnTrack()
	{
		// Stops the car, waits two seconds, and then moves it to the position held in
		// checkPoints.playerTransform.
		transform.rigidbody.velocity = Vector3.zero;
		yield return new WaitForSeconds(2);
		transform.position = new Vector3(_originalPosX, _originalPosY, _originalPosZ);
		transform.position = new Vector3(checkPoints.playerTransform.position.x, checkPoints.playerTransform.position.y, checkPoints.playerTransform.position.z);
	}

	public virtual IEnumerator loadLevelWithIndicator()
	{
		// Shows the loading spinner, then loads scene index 0 after a zero-length wait.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
		Application.LoadLevel(0);
	}

	public virtual void FixedUpdate()
	{
		// Speed in m/s times 2.237, truncated. For example, 10 m/s shows 22.
		speedK = (int)(rigidbody.velocity.magnitude * 2.237f);
		speedKm.text = speedK.ToString();
	}

	/// <summary>
	/// Sets the centre of mass for each car number. Unlisted numbers keep the rigidbody's own
	/// value.
	/// </summary>
	public virtual void setCenterOfMass()
	{
		int carNumber = PlayerPrefs.GetInt("CarNumber");
		if (carNumber == 0)
		{
			rigidbody.centerOfMass = new Vector3(0, 0.1f, 1);
		}
		else if (carNumber == 1)
		{
			rigidbody.centerOfMass = new Vector3(0, 0, 0);
		}
		else if (carNumber == 2)
		{
			rigidbody.centerOfMass = new Vector3(0, 0, 0);
		}
		else if (carNumber == 3)
		{
			rigidbody.centerOfMass = new Vector3(1, 0, 1);
		}
		else if (carNumber == 4)
		{
			rigidbody.centerOfMass = new Vector3(0, 0, 0.06f);
		}
		else if (carNumber == 5)
		{
			rigidbody.centerOfMass = new Vector3(0.1f, 0.05f, 0.1f);
		}
	}

	/// <summary>
	/// Unlocks the track after the one just raced, whatever the finishing position. It writes a
	/// flag only if that flag is still 0.
	/// </summary>
	public virtual void unlockTracks()
	{
		int selectedTrack = PlayerPrefs.GetInt("SelectedTrack");
		if (selectedTrack == 0)
		{
			if (PlayerPrefs.GetInt("2ndTrack") == 0)
			{
				PlayerPrefs.SetInt("2ndTrack", 1);
			}
		}
		else if (selectedTrack == 1)
		{
			if (PlayerPrefs.GetInt("3rdTrack") == 0)
			{
				PlayerPrefs.SetInt("3rdTrack", 1);
			}
		}
		else if (selectedTrack == 2 && PlayerPrefs.GetInt("4rdTrack") == 0)
		{
			PlayerPrefs.SetInt("4rdTrack", 1);
		}
	}
}
