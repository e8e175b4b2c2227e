// The scenes that Unity builds from the game's project, made here from the game's own scripts with
// the objects, names and tags that the scripts look up. Missing art and sound are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Indexed by the CarNumber preference in Track.
	/// </summary>
	static readonly string[] playerCarNames = { "Player Car", "Player Car 4", "Player Car 5", "Player Car 2", "Player Car 3", "Player Car 6" };
	/// <summary>
	/// Paired by index with enemyScripts; the tags are the ones FinishLineScript counts laps for.
	/// </summary>
	static readonly string[] enemyTags = { "EnemyCar", "EnemyCarr", "EnemyCar2", "EnemyCar3" };
	static readonly Type[] enemyScripts = { typeof(AI_Script), typeof(AI_Script1), typeof(AI_Script2), typeof(AI_Script3) };
	/// <summary>
	/// Fill matches a field's declared type exactly against this list.
	/// </summary>
	static readonly Type[] assetTypes = { typeof(Texture), typeof(Texture2D), typeof(GUISkin), typeof(Font), typeof(AudioClip), typeof(Material) };

	/// <summary>The scenes in build order.</summary>
	public static void Register()
	{
		Add("MainMenu", () => Make("Menu", typeof(MenuScript)));
		Add("Loading", () => Make("Loading", typeof(Loading)));
		Add("Car Garage", Garage);
		Add("Tracks", () => Make("Tracks", typeof(TrackSelector)));
		Add("Settings", () => Make("Settings", typeof(SettingsButton)));
		Add("CarScene", () => Track(124));
		Add("desrt", () => Track(225));
		Add("Map3", () => Track(310));
		Add("Map4", () => Track(610));
	}

	static void Add(string name, Action build)
	{
		Engine.RegisterScene(name, () =>
		{
			// Only objects made by this build are filled; objects kept from before, such as the
			// sound object, are left as they are.
			int from = Engine.objects.Count;
			build();
			for (int i = from; i < Engine.objects.Count; i++)
				Fill(Engine.objects[i]);
		});
	}

	/// <summary>Gives every empty public art, skin, font, sound or material field a blank one named after the field.</summary>
	public static void Fill(GameObject go)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// A field already set, by the script's initializer or by a builder here, keeps its
				// value.
				if (Array.IndexOf(assetTypes, f.FieldType) < 0 || f.GetValue(c) != null)
					continue;
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				asset.name = f.Name;
				if (asset is Texture)
				{
					((Texture)asset).width = 200;
					((Texture)asset).height = 100;
				}
				f.SetValue(c, asset);
			}
		}
	}

	public static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components)
			go.AddComponent(t);
		return go;
	}

	static void Garage()
	{
		GarageMenu garage = Make("Garage", typeof(GarageMenu)).GetComponent<GarageMenu>();
		// GOList gets one bare object per model name, in this order.
		string[] models = { "Bullet", "Blaze", "Stealth", "Sunstorm", "Tsunami", "Vice" };
		garage.GOList = new GameObject[models.Length];
		for (int i = 0; i < models.Length; i++)
			garage.GOList[i] = new GameObject(models[i]);
	}

	static WheelCollider Wheel(string name)
	{
		return Make(name, typeof(WheelCollider)).GetComponent<WheelCollider>();
	}

	static GUIText Text(string name)
	{
		return Make(name, typeof(GUIText)).GetComponent<GUIText>();
	}

	static void Place(GameObject go, Vector3 position, Quaternion rotation)
	{
		go.transform.position = position;
		go.transform.rotation = rotation;
	}

	/// <summary>A loop of checkpoints "1".."count", the chosen car, four opponents and the lines.</summary>
	static void Track(int count)
	{
		Transform[] points = new Transform[count];
		// Checkpoint i+1 sits on a circle of radius 2·count, turned 360·i/count degrees: for count
		// 124 the radius is 248 and the points are about 2.9 degrees apart.
		for (int i = 0; i < count; i++)
		{
			GameObject point = Make((i + 1).ToString(), typeof(Collider), typeof(checkPoints));
			Quaternion along = Quaternion.AngleAxis(360f * i / count, Vector3.up);
			Place(point, along * new Vector3(-2f * count, 0, 0), along);
			points[i] = point.transform;
		}
		Quaternion ahead = points[0].rotation;
		// The start and finish lines share this spot, 5 units behind checkpoint 1 along its
		// facing.
		Vector3 start = points[0].position - 5 * points[0].forward;
		Place(Make("FinishLine", typeof(Collider), typeof(FinishLineScript)), start, ahead);
		Place(Make("StartLine", typeof(Collider), typeof(StartScript)), start, ahead);
		// The midway CheckPoint sits on checkpoint 105; every registered count is at least 124.
		Place(Make("CheckPoint", typeof(Collider), typeof(CheckPoint)), points[104].position, points[104].rotation);

		GameObject car = Make(playerCarNames[PlayerPrefs.GetInt("CarNumber")], typeof(Rigidbody), typeof(Collider), typeof(MyCar), typeof(SkiddingScript));
		// The tag, not the name, is what the trigger scripts compare, so it stays Player Car for
		// every model.
		car.tag = "Player Car";
		// The player starts 3 units behind the lines, 8 behind checkpoint 1.
		Place(car, start - 3 * points[0].forward, ahead);
		MyCar driver = car.GetComponent<MyCar>();
		driver.myCar = car;
		driver.FrontLeftWheel = Wheel("FrontLeftWheel");
		driver.FrontRightWheel = Wheel("FrontRightWheel");
		driver.RareLeftWheel = Wheel("RareLeftWheel");
		driver.RareRightWheel = Wheel("RareRightWheel");
		// The same wheels again as transforms, under the lower-case fields.
		driver.frontLeftWheel = driver.FrontLeftWheel.transform;
		driver.frontRightWheel = driver.FrontRightWheel.transform;
		driver.backLeftWheel = driver.RareLeftWheel.transform;
		driver.backRightWheel = driver.RareRightWheel.transform;
		driver.GearRatio = new float[] { 3.5f, 2.5f, 1.8f, 1.3f, 1f };
		driver.Text = Make("Text", typeof(TextMesh)).GetComponent<TextMesh>();
		driver.timeCounter = Text("timeCounter");
		driver.LapCount = Text("LapCount");
		driver.LapCount.text = "1";
		driver.Alert = Text("Alert");
		driver.speedKm = Text("speedKm");
		driver.CarPositionText = Text("CarPositionText");
		driver.checkPointArray = points;

		// Opponents line up 6, 9, 12 and 15 units behind the lines. The four script types are
		// separate generic instances with no shared base holding these fields, so the fields are
		// set by reflection.
		for (int i = 0; i < enemyTags.Length; i++)
		{
			GameObject enemy = Make("AI Car " + (i + 1), typeof(Rigidbody), typeof(Collider), enemyScripts[i]);
			enemy.tag = enemyTags[i];
			Place(enemy, start - (6 + 3 * i) * points[0].forward, ahead);
			// The AI script is the only MonoBehaviour on the opponent, so GetComponent returns it.
			MonoBehaviour ai = enemy.GetComponent<MonoBehaviour>();
			ai.GetType().GetField("FrontLeftWheel").SetValue(ai, Wheel("FrontLeftWheel " + (i + 1)));
			ai.GetType().GetField("FrontRightWheel").SetValue(ai, Wheel("FrontRightWheel " + (i + 1)));
			ai.GetType().GetField("waypoints").SetValue(ai, points);
		}

		// These objects get no fields here; Fill gives their public asset fields blank values,
		// including the Sky renderer's material.
		Make("TerrainAndTrees", typeof(Collider));
		Make("Main Camera", typeof(CarCamera), typeof(PauseController));
		Make("MiniCamera", typeof(MiniCameraScript));
		Make("Speedo", typeof(Speedo));
		Make("Sky", typeof(Renderer), typeof(ScrollUV));
	}
}
