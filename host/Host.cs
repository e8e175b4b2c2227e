// The start: the short program that does the engine's part for the game's scripts. It registers the
// scenes, makes the sound object, loads the main menu, then runs typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Start builds the menu before any input is read; then each line of standard input runs as one
	/// command until input ends. An exception from a command, such as a missing word or a bad
	/// number, is printed with that line and the loop goes on.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Console.Write(Run(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot run " + line + ": " + e.Message);
			}
		}
	}

	public static void Start()
	{
		// Invariant culture makes the numbers that look prints use a dot as the decimal mark on
		// any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Scenes.Register();
		GameObject sound = Scenes.Make("Sound", typeof(Music), typeof(FXSound));
		// Filled by hand because Scenes.Add fills only the objects that a registered scene builds.
		Scenes.Fill(sound);
		// Kept, so Engine.Load leaves the sound object alive across every scene change.
		UnityEngine.Object.DontDestroyOnLoad(sound);
		Engine.Load("MainMenu");
		// One frame runs the menu's Start and first OnGUI, so a look straight after startup shows
		// the menu.
		Frame();
	}

	/// <summary>Runs one command and returns what it prints.</summary>
	public static string Run(string line)
	{
		List<string> words = Split(line);
		if (words.Count == 0)
			return "";
		// Looked up before the command runs; it is null in the menus, where look prints no car
		// line and speed and turn refuse.
		MyCar car = UnityEngine.Object.FindObjectOfType(typeof(MyCar)) as MyCar;
		string command = words[0];
		if (command == "look")
			return Look(car);
		if (command == "prefs")
		{
			StringBuilder prefs = new StringBuilder();
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.All)
				prefs.AppendLine(pref.Key + " = " + pref.Value);
			return prefs.ToString();
		}
		if (command == "wait")
		{
			// Seconds become whole frames of 0.02 s: wait 1.5 gives 75 frames. wait returns here,
			// without the extra frame the other commands get.
			int frames = (int)Math.Round(Number(words, 1) / Engine.frameTime);
			for (int i = 0; i < frames; i++)
				Frame();
			return "";
		}
		if (command == "click" || command == "hold")
		{
			Engine.touchPoint = new Vector2(Number(words, 1), Number(words, 2));
			Engine.touchHeld = true;
			Engine.touchEnded = command == "click";
		}
		else if (command == "release")
		{
			Engine.touchHeld = false;
			Engine.touchEnded = true;
		}
		else if (command == "tilt")
			Input.acceleration = new Vector3(Number(words, 1), 0, 0);
		else if (command == "enter" || command == "send")
		{
			GameObject who = Find(words[1]);
			// enter makes the first object enter the second's trigger and sends OnTriggerEnter
			// both ways; send needs one object, so where repeats who to pass the check.
			GameObject where = command == "enter" ? Find(words[2]) : who;
			if (who == null || where == null)
				return "nothing here is named " + line.Substring(command.Length + 1) + "\n";
			if (command == "send")
				who.SendMessage(words[2]);
			else
			{
				Engine.Send(where, "OnTriggerEnter", who.GetComponent<Collider>());
				Engine.Send(who, "OnTriggerEnter", where.GetComponent<Collider>());
			}
		}
		else if (command == "speed" || command == "turn")
		{
			if (car == null)
				return "no player car in this scene\n";
			// Multiplying on the left turns the car by that many degrees about the world's up
			// axis.
			if (command == "turn")
				car.transform.rotation = Quaternion.AngleAxis(Number(words, 1), Vector3.up) * car.transform.rotation;
			else
			{
				// The wheels turn to match: a wheel of radius 0.35 m turns v / (2 pi 0.35) times a second.
				float speed = Number(words, 1);
				car.rigidbody.velocity = speed * car.transform.forward;
				// For speed 22 m/s: 22 · 60 / (2π · 0.35) ≈ 600 rpm.
				float rpm = (float)(speed * 60 / (2 * Math.PI * 0.35));
				car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = car.RareLeftWheel.rpm = car.RareRightWheel.rpm = rpm;
			}
		}
		else
			return "unknown command: " + command + "\n";
		// Each command that changes something advances one frame, so its effect is in place before
		// the next command.
		Frame();
		if (Engine.touchEnded)
		{
			// The touch has ended: one more frame without it, so that a look shows what it did.
			Engine.touchHeld = Engine.touchEnded = false;
			Frame();
		}
		return "";
	}

	/// <summary>One frame; while a race runs the player car's wheels touch the ground.</summary>
	static void Frame()
	{
		MyCar car = UnityEngine.Object.FindObjectOfType(typeof(MyCar)) as MyCar;
		if (car != null)
		{
			// No physics runs, so in every frame of a race the four player wheels are reported as
			// touching the ground through OnCollisionStay sent to the car's scripts.
			Collision ground = new Collision();
			ground.contacts = new ContactPoint[4];
			ground.contacts[0].thisCollider = car.FrontLeftWheel;
			ground.contacts[1].thisCollider = car.FrontRightWheel;
			ground.contacts[2].thisCollider = car.RareLeftWheel;
			ground.contacts[3].thisCollider = car.RareRightWheel;
			Engine.Send(car.gameObject, "OnCollisionStay", ground);
		}
		Engine.Step();
	}

	static string Look(MyCar car)
	{
		StringBuilder o = new StringBuilder();
		o.AppendLine("scene " + Engine.sceneName);
		// The controls of the last GUI pass come first, then for each active object its texts, the
		// sounds playing and any scrolled material.
		foreach (Drawn d in Engine.drawn)
			o.AppendLine(d.ToString());
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeSelf)
				continue;
			foreach (Component c in go.GetComponents<Component>())
			{
				string text = c is GUIText ? ((GUIText)c).text : c is TextMesh ? ((TextMesh)c).text : "";
				if (text != "")
					o.AppendLine("text " + go.name + ": " + text);
				AudioSource s = c as AudioSource;
				if (s != null && s.isPlaying)
					o.AppendLine(string.Format("sound {0} volume {1:0.###} pitch {2:0.###}", s.clip == null ? "" : s.clip.name, s.volume, s.pitch));
				Renderer r = c as Renderer;
				// Only a nonzero offset is printed, so the output shows just the textures that
				// have been scrolled.
				if (r != null && (r.material.mainTextureOffset.x != 0 || r.material.mainTextureOffset.y != 0))
					o.AppendLine("material " + go.name + " offset " + r.material.mainTextureOffset);
			}
		}
		if (car != null)
			o.AppendLine(string.Format("car speed {0:0.0} drag {1:0.00} torque {2:0.0} steer {3:0.0}",
				car.rigidbody.velocity.magnitude, car.rigidbody.drag, car.FrontLeftWheel.motorTorque, car.FrontLeftWheel.steerAngle));
		return o.ToString();
	}

	/// <summary>The live object with that tag, else with that name.</summary>
	static GameObject Find(string name)
	{
		// A tag is tried first, among active objects only; then GameObject.Find by name.
		foreach (GameObject go in Engine.objects)
		{
			if (go.activeSelf && go.tag == name)
				return go;
		}
		return GameObject.Find(name);
	}

	static float Number(List<string> words, int index)
	{
		return float.Parse(words[index], CultureInfo.InvariantCulture);
	}

	/// <summary>Words split at spaces; a name with spaces is written in double quotes.</summary>
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		// Quotes toggle quoted mode and are dropped, but a quote still starts a word, so "" gives
		// an empty word. Runs of spaces give no empty words: look  "Player Car" 1 splits into
		// look, Player Car and 1.
		foreach (char ch in line.Trim())
		{
			if (ch == '"')
				quoted = !quoted;
			else if (ch == ' ' && !quoted)
			{
				if (word != null)
					words.Add(word.ToString());
				word = null;
				continue;
			}
			if (word == null)
				word = new StringBuilder();
			if (ch != '"')
				word.Append(ch);
		}
		if (word != null)
			words.Add(word.ToString());
		return words;
	}
}
