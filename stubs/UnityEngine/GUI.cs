// Stand-in for Unity 4's immediate-mode GUI (UnityEngine.dll): it records what is drawn instead of drawing it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}

	// One label or button of a frame, as the player sees it.
	public class Drawn
	{
		public string kind, caption;
		public Rect rect;
		public int fontSize;
		public Color textColor;
		public override string ToString() { return string.Format("{0} \"{1}\" {2} size {3} {4}", kind, caption, rect, fontSize, textColor); }
	}

	public static class GUI
	{
		internal static GUISkin defaultSkin = new GUISkin();
		static GUISkin _skin;
		static Vector2 offset;

		public static GUISkin skin
		{
			get { return _skin ?? defaultSkin; }
			set { _skin = value; }
		}

		static Drawn Record(string kind, Rect rect, string caption, GUIStyle style)
		{
			Drawn d = new Drawn { kind = kind, caption = caption, fontSize = style.fontSize, textColor = style.normal.textColor };
			d.rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
			Engine.drawn.Add(d);
			return d;
		}

		public static void Label(Rect position, string text) { Record("Label", position, text, skin.label); }

		// A button with no text is known by its background image's name. It returns true once, in the frame its caption is tapped.
		public static bool Button(Rect position, string text)
		{
			Texture2D image = skin.button.normal.background;
			Drawn d = Record("Button", position, text != "" || image == null ? text : image.name, skin.button);
			if (Engine.tap != d.caption) return false;
			Engine.tap = null;
			return true;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			float most = System.Math.Max(0, viewRect.height - position.height);
			scrollPosition = new Vector2(0, System.Math.Max(0, System.Math.Min(most, scrollPosition.y)));
			offset = new Vector2(position.x - viewRect.x, position.y - viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() { offset = new Vector2(); }
	}
}
