// Stand-in for the Unity engine, not Unity itself: objects, components, transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The first component of that type on an active object.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (!go.Live)
					continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
						return c;
				}
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			go.kept = true;
		}

		public override string ToString()
		{
			// Unity's Object.ToString adds the type in brackets after the name, but this stub
			// gives the name alone.
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		internal bool Live
		{
			get { return active && !destroyed; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes in this stub. Unity also runs OnEnable or OnDisable, and runs
			// Awake on a script when its object is first made active, so a script added while
			// inactive never gets Awake here.
			active = value;
		}

		/// <summary>Adds the component; a script gets Awake at once.</summary>
		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && active)
				Engine.Call((MonoBehaviour)c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			if (!Engine.Send(this, methodName))
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>The first active object with that name.</summary>
		public static GameObject Find(string name)
		{
			// A name with slashes is matched as a plain name here, unlike Unity, which reads it as
			// a hierarchy path.
			foreach (GameObject go in Engine.objects)
			{
				if (go.Live && go.name == name)
					return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.rigidbody; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		Quaternion turn = Quaternion.identity;

		/// <summary>Kept at unit length, as Unity keeps it.</summary>
		public Quaternion rotation
		{
			get { return turn; }
			set
			{
				float length = Mathf.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				turn = length > 0 ? new Quaternion(value.x / length, value.y / length, value.z / length, value.w / length) : Quaternion.identity;
			}
		}

		public Vector3 forward
		{
			get { return turn * Vector3.forward; }
		}

		/// <summary>Moves along the transform's own axes.</summary>
		public void Translate(float x, float y, float z)
		{
			position = position + turn * new Vector3(x, y, z);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * turn;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(turn) * direction;
		}
	}
}
