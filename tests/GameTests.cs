/*
 * Plays the game end to end through Host. Each test sends text commands (clicks and holds at
 * screen points, releases, waits in seconds, messages, trigger entries, speed, tilt and turn) and
 * then reads the text the look command returns, along with PlayerPrefs values, static flags and
 * found objects. xUnit builds a new instance for each test, so the constructor's Host.Start runs
 * before each one. Tests run one at a time because Engine, PlayerPrefs and the game's statics are
 * shared. Play fails a test on any command that answers with text and on any logged error.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game played through the host's scenes and commands, as a user plays it.</summary>
public class GameTests
{
	/// <summary>
	/// Button positions in the screen coordinates that click and hold take. One point can mean
	/// different buttons in different scenes: the garage's unlock point at 150,600 later acts as
	/// its select button.
	/// </summary>
	const string Race = "click 800 650", Garage = "click 850 290", Tracks = "click 850 400", Settings = "click 850 510", Menu = "click 850 180";
	const string Next = "click 700 420", Unlock = "click 150 600", Yes = "click 300 425", No = "click 500 425", Cancel = "click 400 475";
	const string LapUp = "click 720 550", LapDown = "click 665 550", NextTrack = "click 720 420", SelectTrack = "click 850 660";
	const string MusicDown = "click 160 535", FxDown = "click 160 610", FxUp = "click 645 610", Automatic = "click 280 285", Manual = "click 600 285";
	const string Accelerate = "hold 930 650", Pause = "click 30 480", Resume = "click 510 420", Brake = "hold 80 670", Reset = "click 990 480";
	const string Replay = "click 760 230", MainMenu = "click 760 430";

	public GameTests()
	{
		Host.Start();
	}

	/// <summary>Runs the commands, then looks.</summary>
	static string Play(params string[] commands)
	{
		// A command that replies with any text fails the test at once, even if the game logged
		// nothing.
		foreach (string command in commands)
			Assert.Equal("", Host.Run(command));
		// Engine.errors gathers every Debug.LogError message, including a SendMessage with no
		// receiver, so a game error fails the test even when the look would pass.
		Assert.Empty(Engine.errors);
		return Host.Run("look");
	}

	/// <summary>
	/// Reads ints only, so a missing key or one stored as a float gives 0.
	/// </summary>
	static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>From the main menu to the race, just after Go.</summary>
	static string Drive()
	{
		// The race opens through the loading screen, which switches scene about a second later, so
		// 1.2 s lands in the race scene.
		Play(Race, "wait 1.2");
		return Go();
	}

	/// <summary>Waits for the countdown's Go!, then for the race to start.</summary>
	static string Go()
	{
		// Polls in 0.1 s steps, at most 60 of them (about 6 s). If Go! never shows, this goes on
		// without failing and the later checks decide.
		for (int i = 0; i < 60 && !Play("wait 0.1").Contains("text Text: Go!"); i++)
		{
		}
		// The extra 1.1 s lets the Go! text clear and the race clock start.
		return Play("wait 1.1");
	}

	/// <summary>The line of the look that starts so.</summary>
	static string Line(string look, string start)
	{
		// Splits the look into lines and gives the first one that starts with the prefix, or null
		// if none does.
		return Array.Find(look.Split('\n'), line => line.StartsWith(start));
	}

	static string Clock(string look)
	{
		return Line(look, "text timeCounter: ");
	}

	[Fact]
	public void MainMenuShowsCoinsWinsAndTheChosenRace_AndItsButtonsOpenEachScene()
	{
		PlayerPrefs.SetInt("Toatal Coins", 1234);
		PlayerPrefs.SetInt("Race Wins", 2);
		PlayerPrefs.SetInt("SelectedTrack", 1);
		string look = Play("wait 0.02");
		Assert.Contains("Label 901,16 350x200 1234", look);
		Assert.Contains("Label 961,61 350x200 2", look);
		Assert.Contains("Texture 41,451 350x250 carTexture1", look);
		Assert.Contains("Desert", look);
		// Settings and Tracks open at once, while Garage and Race pass the loading screen, so
		// those steps wait 1.1 s before looking.
		Assert.Contains("scene Settings", Play(Settings));
		Assert.Contains("scene Tracks", Play(Menu, Tracks));
		Assert.Contains("scene Car Garage", Play(Menu, Garage, "wait 1.1"));
		// With SelectedTrack 1 the race scene is desrt; with the default track it is CarScene, as
		// the replay test shows.
		Assert.Contains("scene desrt", Play(Menu, "wait 1.1", Race, "wait 1.1"));
	}

	[Fact]
	public void UpgradesCostAThousandCoinsEach_UpToFullyUpgraded()
	{
		PlayerPrefs.SetInt("Toatal Coins", 3500);
		// Only three of the four sends are paid: 3500 - 3 x 1000 leaves 500, and speed ends at
		// 426.
		Play("send Menu UpdateCarSpeed", "send Menu UpdateCarSpeed", "send Menu UpdateCarSpeed", "send Menu UpdateCarSpeed");
		Assert.Equal(426, Pref("Car1 Speed"));
		Assert.Equal(500, Pref("Toatal Coins"));
		// With 500 coins left, the brake upgrade is refused and costs nothing.
		Play("send Menu UpdateCarBrakes");
		Assert.Equal(0, Pref("Car1 Brakes"));
		PlayerPrefs.SetInt("Toatal Coins", 1000);
		// CarNumber counts from 0, so car 2 keeps its stats under Car3 keys, just as the default
		// car 0 uses Car1.
		PlayerPrefs.SetInt("CarNumber", 2);
		Play("send Menu UpdateCarAcceleration");
		Assert.Equal(142, Pref("Car3 Acceleration"));
		Assert.Equal(0, Pref("Toatal Coins"));
	}

	[Fact]
	public void GarageUnlocksBlazeOnlyAfterYes_ThenSelectsIt()
	{
		PlayerPrefs.SetInt("Toatal Coins", 1200);
		// Next shows the second car, Blaze, and Unlock opens its dialog, which offers YES because
		// 1200 coins cover the price.
		string look = Play(Garage, "wait 1.1", Next, Unlock);
		Assert.Contains("Blaze", look);
		Assert.Contains("1000 Points Required", look);
		Assert.Contains("Button 240,400 130x50 YES", look);
		Play(No);
		Assert.Equal(0, Pref("AvailableCar1"));
		// After Yes, 1200 - 1000 leaves 200, and the unlock point now holds the select button.
		Assert.Contains("RepeatButton 81,551 200x100 selectBtnTexture", Play(Unlock, Yes));
		Assert.Equal(1, Pref("AvailableCar1"));
		Assert.Equal(200, Pref("Toatal Coins"));
		// Selecting the unlocked car stores CarNumber 1, and after 1.1 s the look shows its
		// texture carTexture2.
		Assert.Contains("carTexture2", Play("click 150 600", "wait 1.1"));
		Assert.Equal(1, Pref("CarNumber"));
	}

	[Fact]
	public void GarageWarnsWhenCoinsAreShort()
	{
		// 999 is one short of the 1000 price, so the dialog offers only CANCEL, which closes it
		// without a purchase.
		PlayerPrefs.SetInt("Toatal Coins", 999);
		string look = Play(Garage, "wait 1.1", Next, Unlock);
		Assert.Contains("CANCEL", look);
		Assert.DoesNotContain("YES", look);
		Assert.DoesNotContain("CANCEL", Play(Cancel));
		Assert.Equal(0, Pref("AvailableCar1"));
		Assert.Equal(999, Pref("Toatal Coins"));
	}

	[Fact]
	public void TracksKeepLapsWithinOneToFour_AndSelectOnlyUnlockedTracks()
	{
		// LapDown stops at 1, and five LapUps stop at 4.
		Play(Tracks, LapDown);
		Assert.Equal(1, Pref("NumberofLap"));
		Play(LapUp, LapUp, LapUp, LapUp, LapUp);
		Assert.Equal(4, Pref("NumberofLap"));
		// The second track stays locked until 2ndTrack is 1, showing lockedTexture and no select
		// button.
		string look = Play(NextTrack);
		Assert.Contains("Texture 251,221 300x165 lockedTexture", look);
		Assert.DoesNotContain("selectBtnTexture", look);
		PlayerPrefs.SetInt("2ndTrack", 1);
		// Once the track is unlocked, selecting it stores SelectedTrack 1 and returns straight to
		// the menu, which then shows the 4 laps.
		Assert.Contains("scene MainMenu", Play(SelectTrack));
		Assert.Equal(1, Pref("SelectedTrack"));
		Assert.Contains("Label 231,251 600x600 4", Play("wait 0.02"));
	}

	[Fact]
	public void SettingsSaveTransmissionAndVolumes_WithTheirBars()
	{
		Play(Settings, Manual);
		// tranmission is 0 for manual and 1 for automatic.
		Assert.Equal(0, Pref("tranmission"));
		Play(Automatic);
		Assert.Equal(1, Pref("tranmission"));
		// Music starts at 0.25 and one step lowers it by 0.025. FX starts at 1, and two steps of
		// 0.1 leave 0.8. Each step narrows a bar by 30, giving widths of 270 and 240.
		string look = Play(MusicDown, FxDown, FxDown);
		Assert.Contains("Texture 255,526 270x20 progressBar_Music", look);
		Assert.Contains("Texture 255,600 240x20 progressBar_FX", look);
		Assert.Equal(0.225f, PlayerPrefs.GetFloat("backGroundVolume"), 3);
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("fxSoundVolume"), 3);
		Assert.Contains("sound backGround_Music volume 0.225", look);
		Assert.Contains("sound settingsButtonClip volume 0.8", look);
	}

	[Fact]
	public void FxVolumeStepsByATenthWithinZeroToOne()
	{
		// FxUp at full volume stays at 1. From 1, ten steps reach 0, the eleventh stays there, and
		// the bar's x is 0.
		Play(Settings, FxUp);
		Assert.Equal(1f, PlayerPrefs.GetFloat("fxSoundVolume"));
		for (int i = 0; i < 11; i++)
			Play(FxDown);
		Assert.Equal(0f, PlayerPrefs.GetFloat("fxSoundVolume"));
		Assert.Equal(0, Pref("xForProgressBar_FX"));
	}

	[Fact]
	public void LoadingShowsLoading_ThenLoadsItsLevelAfterASecond()
	{
		// The Loading scene opens at once and switches to Car Garage somewhere between 0.9 s and
		// 1.1 s.
		string look = Play(Garage);
		Assert.Contains("scene Loading", look);
		Assert.Contains("Label 780,660 500x500 Loading", look);
		Assert.Contains("scene Loading", Play("wait 0.9"));
		Assert.Contains("scene Car Garage", Play("wait 0.2"));
	}

	[Fact]
	public void MusicAndSoundsFollowTheGame()
	{
		Assert.Contains("sound backGround_Music volume 0.25 pitch 1", Play("wait 0.02"));
		Assert.Contains("sound menuButtonClip", Play(Tracks, Menu));
		string look = Drive();
		Assert.Contains("sound backGround_gamePlay", look);
		Assert.Contains("sound raceButtonClip", look);
		// 20 m/s is 545.7 rpm, 1910 in first gear: pitch 1910 / 4000 + 0.25.
		Assert.Contains("sound car_Sound volume 1 pitch 0.727", Play("speed 20"));
		// Pause mutes the engine sound after a short wait but keeps its pitch, and Resume brings
		// the volume back to 1.
		Play("click 30 480");
		Assert.Contains("sound car_Sound volume 0 pitch 0.727", Play("wait 0.1"));
		Assert.Contains("sound car_Sound volume 1", Play(Resume));
	}

	[Fact]
	public void BrakingHardPlaysTheSkidOnce_ButNotBelowFifteen()
	{
		Drive();
		// At 10 m/s braking plays no skid. At 20 it does, with drag 4.00 and the torque turned
		// negative.
		Assert.DoesNotContain("skidSoundClip", Play("speed 10", Brake, "wait 0.1", "release"));
		string look = Play("speed 20", Brake, "wait 0.5");
		Assert.Contains("sound skidSoundClip volume 0.05 pitch 0.65", look);
		Assert.Contains("drag 4.00 torque -142.9", look);
		AudioSource skid = Assert.Single(GameObject.Find("Sound").GetComponents<AudioSource>(), s => s.clip != null && s.clip.name == "skidSoundClip");
		// The clip has ended; the next skid plays it again from the same source.
		skid.isPlaying = false;
		Play("release", Brake, "wait 0.1");
		// Braking again while the source is idle must start it again.
		Assert.True(skid.isPlaying);
	}

	[Fact]
	public void RaceCountsDownToGo_ThenRunsTheClockSpeedThrottleAndTilt()
	{
		Play(Race, "wait 1.2");
		// Half a second into the race scene, the countdown text shows and the car stands still
		// with no torque.
		string look = Play("wait 0.5");
		Assert.Contains("text Text: ", look);
		Assert.Contains("car speed 0.0 drag 0.00 torque 0.0", look);
		look = Go();
		Assert.DoesNotContain("text Text:", look);
		Assert.Contains("text LapCount: 1", look);
		Assert.StartsWith("text timeCounter: 00:00:", Clock(look));
		look = Play("speed 20", "tilt 0.5");
		Assert.Contains("text speedKm: 44", look);
		Assert.Contains("car speed 20.0 drag 0.08 torque 142.9 steer 7.5", look);
	}

	[Fact]
	public void ManualTransmissionDrivesOnlyWhileAccelerateIsHeld()
	{
		PlayerPrefs.SetInt("tranmission", 0);
		Drive();
		// With manual transmission the car gets torque only while Accelerate is held, and loses it
		// on release.
		Assert.Contains("torque 0.0", Play("wait 0.1"));
		Assert.Contains("torque 142.9", Play(Accelerate, "wait 0.1"));
		Assert.Contains("torque 0.0", Play("release"));
	}

	[Fact]
	public void PauseStopsTheRaceClock_AndResumeGoesOn()
	{
		Drive();
		string look = Play(Pause, "wait 1");
		Assert.Contains("Button 412,384 200x80 RESUME", look);
		// While paused, the clock reads the same a second apart, and both the pause flag and the
		// listener flag are set.
		Assert.Equal(Clock(look), Clock(Play("wait 1")));
		Assert.True(MyCar.gamePause && AudioListener.pause);
		look = Play(Resume, "wait 1");
		Assert.DoesNotContain("RESUME", look);
		Assert.NotEqual(Clock(look), Clock(Play("wait 0.1")));
		Assert.False(MyCar.gamePause);
	}

	[Fact]
	public void WrongWayIsShown_AndResetOrTheTerrainPutTheCarBack()
	{
		Drive();
		Assert.Contains("text Alert: Wrong Way", Play("turn 180"));
		// Backwards over the last checkpoint: the race goes on.
		string look = Play("enter \"Player Car\" 124", "wait 0.5");
		Assert.NotEqual(Clock(look), Clock(Play("wait 0.1")));
		// Reset clears the Wrong Way alert, and entering the terrain stops the car.
		Assert.DoesNotContain("Wrong Way", Play(Reset));
		Assert.Contains("car speed 0.0", Play("speed 20", "enter \"Player Car\" TerrainAndTrees"));
	}

	[Fact]
	public void LapsCountAtTheLine_AndTheRaceEndsAtTheChosenNumber()
	{
		// With two laps, the first crossing starts lap 2 and the second ends the race. The results
		// are not shown at 1.9 s but are by 2.1 s.
		PlayerPrefs.SetInt("NumberofLap", 2);
		Drive();
		Assert.Contains("text LapCount: 2", Play("enter \"Player Car\" FinishLine"));
		Assert.DoesNotContain("REPLAY", Play("enter \"Player Car\" FinishLine", "wait 1.9"));
		Assert.Contains("REPLAY", Play("wait 0.2"));
	}

	[Fact]
	public void PositionFollowsTheCheckpointsPassed()
	{
		Drive();
		// Positions are out of five cars and follow who has passed the higher checkpoint.
		Assert.Contains("text CarPositionText: 1/5", Play("enter \"Player Car\" 1"));
		Assert.Contains("text CarPositionText: 2/5", Play("enter EnemyCar 5"));
		Assert.Contains("text CarPositionText: 1/5", Play("enter \"Player Car\" 6"));
		// Past the half-way CheckPoint only checkpoints from 106 on count.
		Assert.Contains("text CarPositionText: 2/5", Play("enter EnemyCar 120", "enter \"Player Car\" 121"));
		Assert.Contains("text CarPositionText: 1/5", Play("enter \"Player Car\" CheckPoint", "enter \"Player Car\" 121"));
	}

	[Fact]
	public void WinningPaysCoinsAndAWin_StopsTheCars_AndUnlocksTheNextTrack()
	{
		Drive();
		Assert.True(GameObject.Find("FrontLeftWheel 1").GetComponent<WheelCollider>().motorTorque > 0);
		Assert.True(GameObject.Find("MiniCamera").activeSelf);
		string look = Play("enter \"Player Car\" FinishLine", "wait 2.1");
		Assert.Contains("Label 120,192 500x200 Player", look);
		Assert.Contains("Box 701,457 197x256", look);
		Assert.Contains("Desert Track is UnLocked", look);
		// First place leaves 1500 coins and one win. In the tests below, second place leaves 700
		// and third 500.
		Assert.Equal(1500, Pref("Toatal Coins"));
		Assert.Equal(1, Pref("Race Wins"));
		Assert.Contains("car speed 0.0 drag 0.00 torque 0.0", look);
		Assert.Equal(0f, GameObject.Find("FrontLeftWheel 1").GetComponent<WheelCollider>().motorTorque);
		// GameObject.Find skips inactive and destroyed objects, so this passes whether the mini
		// camera was hidden or destroyed.
		Assert.Null(GameObject.Find("MiniCamera"));
		// The next track is stored only on leaving through MainMenu: 0 before the click, 1 after.
		Assert.Equal(0, Pref("2ndTrack"));
		Assert.Contains("scene MainMenu", Play(MainMenu, "wait 1.1"));
		Assert.Equal(1, Pref("2ndTrack"));
	}

	[Fact]
	public void AnOpponentFinishingFirstRanksAbove_AndSecondPaysSevenHundred()
	{
		Drive();
		// EnemyCarr crosses a second before the player, so Kasia ranks first and the player
		// second, with no winner's box.
		string look = Play("enter EnemyCarr FinishLine", "wait 1", "enter \"Player Car\" FinishLine", "wait 2.1");
		Assert.Contains("Label 120,192 500x200 Kasia", look);
		Assert.Contains("Label 120,257 500x200 Player", look);
		Assert.DoesNotContain("Box 701,457 197x256", look);
		Assert.Equal(700, Pref("Toatal Coins"));
		Assert.Equal(0, Pref("Race Wins"));
	}

	[Fact]
	public void OpponentsFinishingInTheSameFrameAreBothRanked_AndThirdPaysFiveHundred()
	{
		Drive();
		GameObject line = GameObject.Find("FinishLine");
		// Both triggers are sent straight through Engine with no time between them, so both
		// opponents finish in the same frame; Omar and Nell rank first and second, and the player
		// third.
		Engine.Send(line, "OnTriggerEnter", GameObject.Find("AI Car 3").GetComponent<Collider>());
		Engine.Send(line, "OnTriggerEnter", GameObject.Find("AI Car 4").GetComponent<Collider>());
		string look = Play("wait 1", "enter \"Player Car\" FinishLine", "wait 2.1");
		Assert.Contains("Label 120,192 500x200 Omar", look);
		Assert.Contains("Label 120,257 500x200 Nell", look);
		Assert.Contains("Label 120,326 500x200 Player", look);
		Assert.Equal(500, Pref("Toatal Coins"));
	}

	[Fact]
	public void ReplayStartsTheSameTrackAfresh()
	{
		PlayerPrefs.SetInt("NumberofLap", 2);
		Drive();
		Play("enter \"Player Car\" FinishLine", "enter \"Player Car\" FinishLine", "wait 2.1", Replay);
		// Replay loads CarScene with no wait and also stores the track unlock.
		Assert.Equal("CarScene", Engine.sceneName);
		Assert.Equal(1, Pref("2ndTrack"));
		// The race restarts at lap 1, and one crossing counts lap 2 again.
		string look = Go();
		Assert.Contains("text LapCount: 1", look);
		Assert.Contains("text LapCount: 2", Play("enter \"Player Car\" FinishLine"));
	}

	[Fact]
	public void TheSkyScrolls_AndTheMiniCameraShowsDuringTheRace()
	{
		// The sky material's offset line changes between looks taken half a second apart.
		string sky = Line(Play(Race, "wait 1.2"), "material Sky offset");
		Assert.NotNull(sky);
		Assert.NotEqual(sky, Line(Play("wait 0.5"), "material Sky offset"));
		Assert.True(GameObject.Find("MiniCamera").activeSelf);
	}
}
