// Stand-in for the Unity engine, not Unity itself: the part of the engine that the host program and
// the tests drive. It keeps the objects, builds scenes, sends messages by name, runs coroutines and
// steps frames; it draws nothing, plays no sound and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>One control or picture that a GUI pass drew, with its rect on the screen.</summary>
	public class Drawn
	{
		public string kind;
		public Rect rect;
		public string content;

		public override string ToString()
		{
			return string.Format("{0} {1},{2} {3}x{4} {5}", kind, (int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height, content).TrimEnd();
		}
	}

	public static class Engine
	{
		public const float frameTime = 0.02f;

		/// <summary>Every object alive, in the order it was made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>What the last GUI pass drew, in order.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();

		/// <summary>Every error logged: exceptions thrown by scripts, messages nobody took.</summary>
		public static readonly List<string> errors = new List<string>();

		public static string sceneName;

		/// <summary>The touch: where it is, whether it is down this frame, whether it ends this frame.</summary>
		public static Vector2 touchPoint;
		public static bool touchHeld;
		public static bool touchEnded;

		internal static string pendingLevel;
		internal static double time;
		static int frameCount;
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		/// <summary>Forgets every object, scene, coroutine, preference and input.</summary>
		public static void Reset()
		{
			objects.Clear();
			drawn.Clear();
			errors.Clear();
			sceneNames.Clear();
			builders.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			sceneName = pendingLevel = null;
			time = 0;
			frameCount = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Input.acceleration = Vector3.zero;
			AudioListener.pause = false;
			touchHeld = touchEnded = false;
		}

		/// <summary>Adds a scene to the build, after those registered before it.</summary>
		public static void RegisterScene(string name, Action build)
		{
			sceneNames.Add(name);
			builders[name] = build;
		}

		internal static string SceneAt(int index)
		{
			return sceneNames[index];
		}

		internal static bool HasScene(string name)
		{
			return builders.ContainsKey(name);
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.kept)
				{
					go.destroyed = true;
					objects.Remove(go);
				}
			}
			sceneName = name;
			Application.loadedLevel = sceneNames.IndexOf(name);
			builders[name]();
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines, OnGUI, then a pending load.</summary>
		public static void Step()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour)
						scripts.Add((MonoBehaviour)c);
				}
			}
			foreach (MonoBehaviour b in scripts)
			{
				if (!b.started && b.gameObject.Live)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			Call(scripts, "FixedUpdate");
			Call(scripts, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner.gameObject.Live)
				{
					if (r.owner.gameObject.destroyed)
						routines.Remove(r);
				}
				else if (r.frame < frameCount && time >= r.resumeAt - 1e-4)
					Advance(r);
			}
			drawn.Clear();
			GUI.used = false;
			foreach (MonoBehaviour b in scripts)
			{
				GUI.skin = null;
				GUI.matrix = Matrix4x4.identity;
				if (b.gameObject.Live)
					Call(b, "OnGUI");
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Call(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour b in scripts)
			{
				if (b.gameObject.Live)
					Call(b, method);
			}
		}

		/// <summary>Calls the method on every script of the object; false when none has it.</summary>
		public static bool Send(GameObject go, string method, params object[] args)
		{
			bool taken = false;
			if (!go.Live)
				return false;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && Call((MonoBehaviour)c, method, args))
					taken = true;
			}
			return taken;
		}

		internal static bool Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo found = null;
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (m.Name == method && m.GetParameters().Length == args.Length)
					found = m;
			}
			if (found == null)
				return false;
			try
			{
				object result = found.Invoke(b, args);
				if (result is IEnumerator)
					StartCoroutine(b, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.body = body;
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			r.frame = frameCount;
			try
			{
				if (!r.body.MoveNext())
				{
					routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(r);
				Debug.LogError(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait == null ? 0 : time + wait.seconds;
		}
	}
}
