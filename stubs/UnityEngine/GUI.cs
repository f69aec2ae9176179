// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI, one pass a frame. Nothing is
// drawn: each control records what it shows, for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color color, backgroundColor;
		public static GUISkin skin = new GUISkin();
		/// <summary>The text (or texture name) and colour of each control of the last pass.</summary>
		public static readonly List<(string text, Color color)> shown = new List<(string text, Color color)>();
		static Rect? focus;

		internal static void Begin()
		{
			shown.Clear();
			color = backgroundColor = Color.white;
			if (Input.click != null)
				focus = null;
		}

		internal static void Reset()
		{
			Begin();
			focus = null;
		}

		static bool Clicked(Rect position) => Input.click is { } c && position.Contains(c.x, c.y);

		static void Show(string text) => shown.Add((text, color));

		static void Show(Texture image) => Show(image ? image.name ?? image.GetType().Name : null);

		public static void Box(Rect position, string text) => Show(text);
		public static void Box(Rect position, Texture image) => Show(image);
		public static void Label(Rect position, string text) => Show(text);
		/// <summary>Drawn in GUI.color.</summary>
		public static void DrawTexture(Rect position, Texture image) => Show(image);

		public static bool Button(Rect position, string text)
		{
			Show(text);
			return Clicked(position);
		}

		public static bool Button(Rect position, Texture image)
		{
			Show(image);
			return Clicked(position);
		}

		/// <summary>A click inside takes the keyboard focus; the focused field adds the frame's typed text.</summary>
		public static string TextField(Rect position, string text)
		{
			if (Clicked(position))
				focus = position;
			if (focus == position)
				text += Input.inputString;
			Show(text);
			return text;
		}
	}

	public class GUISkin : Object
	{
		public Font font;
	}
}
