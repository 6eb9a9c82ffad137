// Stand-in for the Unity engine (not the engine itself): time, keys, immediate-mode GUI, screen
// and levels, as the host sets them for each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		internal static double now;
		internal static int frameCount;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode {
		Space,
		UpArrow,
		RightArrow,
		LeftArrow
	}

	public static class Input {
		static KeyCode[] held = { }, before = { };

		internal static void Hold (KeyCode[] keys) {
			before = held;
			held = keys;
		}

		public static bool GetKey (KeyCode key) {
			return Array.IndexOf (held, key) >= 0;
		}

		// 押された最初のフレームだけ true
		public static bool GetKeyDown (KeyCode key) {
			return GetKey (key) && Array.IndexOf (before, key) < 0;
		}
	}

	public static class Screen {
		// The engine refuses the size while a script is constructed (its field initializers included).
		internal static bool constructing;

		public static int width { get { return Size (960); } }
		public static int height { get { return Size (540); } }

		static int Size (int size) {
			if (constructing) throw new InvalidOperationException ("Screen is not allowed to be called from a MonoBehaviour constructor, call it in Awake or Start instead.");
			return size;
		}
	}

	public static class GUI {
		public static Color color = new Color (1, 1, 1, 1);
		// The stand-in's own: the labels drawn in this frame, each with the colour it was drawn in.
		public static readonly List<(Rect rect, Texture image, Color color)> labels = new List<(Rect, Texture, Color)> ();
		static Vector2? held, before;
		// GUI functions work only inside OnGUI.
		internal static bool drawing;

		internal static void Hold (Vector2? point) {
			before = held;
			held = point;
			labels.Clear ();
		}

		public static void Label (Rect position, Texture image) {
			Drawing ();
			labels.Add ((position, image, color));
		}

		// 押さえられた最初のフレームだけ true
		public static bool Button (Rect position, Texture image) {
			return RepeatButton (position, image) && !(before.HasValue && position.Contains (before.Value));
		}

		public static bool RepeatButton (Rect position, Texture image) {
			Drawing ();
			return held.HasValue && position.Contains (held.Value);
		}

		static void Drawing () {
			if (!drawing) throw new ArgumentException ("You can only call GUI functions from inside OnGUI.");
		}
	}

	public static class Application {
		internal static string loading;

		public static string loadedLevelName { get; internal set; }

		// シーンのオブジェクトはフレームの終わりに消え、ホストが次のシーンを作る
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			loading = name;
		}
	}
}
