// Stand-in for the Unity engine, not Unity itself: assets and the components that hold data for
// the renderer, the sound system and the physics engine, none of which runs here.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		public bool isPlaying;
		float level = 1;

		public float volume
		{
			get { return level; }
			set { level = value < 0 ? 0 : value > 1 ? 1 : value; }
		}

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float drag;

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}

		/// <summary>No physics runs here, so a force moves nothing.</summary>
		public void AddForce(Vector3 force)
		{
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>rpm is set by the host, as the physics engine would set it.</summary>
	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float steerAngle;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
	}
}
