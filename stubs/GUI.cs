// Stand-in for the Unity engine, not Unity itself: the immediate-mode GUI. Nothing is drawn; each
// control is recorded with its rect on the screen, and the controls test the touch against that rect.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			font = other.font;
			normal.textColor = other.normal.textColor;
		}

		public static GUIStyle none
		{
			get { return new GUIStyle(); }
		}

		public static implicit operator GUIStyle(string name)
		{
			return new GUIStyle();
		}
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Set once a control has taken this frame's touch.</summary>
		internal static bool used;

		/// <summary>Setting null puts back the default skin.</summary>
		public static GUISkin skin
		{
			get { return current; }
			set { current = value ?? defaultSkin; }
		}

		static Rect OnScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		static Drawn Record(string kind, Rect position, string content)
		{
			Drawn d = new Drawn();
			d.kind = kind;
			d.rect = OnScreen(position);
			d.content = content;
			Engine.drawn.Add(d);
			return d;
		}

		static string NameOf(Texture image)
		{
			return image == null ? "" : image.name;
		}

		/// <summary>True when the touch lies in the control and no control drawn before has taken it.</summary>
		static bool Take(string kind, Rect position, string content)
		{
			Rect r = Record(kind, position, content).rect;
			Vector2 p = Engine.touchPoint;
			if (used || !(Engine.touchHeld || Engine.touchEnded) || p.x < r.x || p.y < r.y || p.x >= r.x + r.width || p.y >= r.y + r.height)
				return false;
			used = true;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", position, text);
		}

		public static void Box(Rect position, Texture image)
		{
			Record("Box", position, NameOf(image));
		}

		public static void Box(Rect position, Texture image, GUIStyle style)
		{
			Record("Box", position, NameOf(image));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", position, NameOf(image));
		}

		/// <summary>True in the frame the touch ends on it.</summary>
		public static bool Button(Rect position, string text)
		{
			return Take("Button", position, text) && Engine.touchEnded;
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Take("Button", position, NameOf(image)) && Engine.touchEnded;
		}

		/// <summary>True in every frame the touch is held on it.</summary>
		public static bool RepeatButton(Rect position, string text)
		{
			return Take("RepeatButton", position, text) && Engine.touchHeld;
		}

		public static bool RepeatButton(Rect position, Texture image)
		{
			return Take("RepeatButton", position, NameOf(image)) && Engine.touchHeld;
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			if (Take("Toggle", position, text) && Engine.touchEnded)
				return !value;
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Take("Slider", position, value.ToString()) && Engine.touchHeld)
			{
				Rect r = OnScreen(position);
				return leftValue + (Engine.touchPoint.x - r.x) / r.width * (rightValue - leftValue);
			}
			return value;
		}
	}
}
