// Stand-in for the Unity engine, not Unity itself: scenes, time, screen, input, device, log,
// preferences and the attributes and yield instructions the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = Engine.SceneAt(index);
		}

		public static float GetStreamProgressForLevel(string levelName)
		{
			return Engine.HasScene(levelName) ? 1 : 0;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static float shadowDistance;
	}

	public static class Input
	{
		public static Vector3 acceleration;
	}

	public enum AndroidActivityIndicatorStyle
	{
		Small
	}

	/// <summary>The device's loading spinner: there is no device, so nothing spins.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator()
		{
		}

		public static void StopActivityIndicator()
		{
		}
	}

	/// <summary>Assets are not loaded here, so there is nothing to unload.</summary>
	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Engine.errors.Add(message.ToString());
			Console.Error.WriteLine("error: " + message);
		}
	}

	/// <summary>Kept in memory, typed as Unity keeps them: a key read as another type gives the default.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static IEnumerable<KeyValuePair<string, object>> All
		{
			get { return values; }
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
