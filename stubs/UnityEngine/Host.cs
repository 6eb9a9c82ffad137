// Stand-in for the Unity engine (not the engine itself), and none of Unity's API: the host's part,
// which the engine plays. It holds the scene, steps frames with the keys and the screen point held,
// and reports the contacts that a physics engine would find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		internal static readonly List<GameObject> scene = new List<GameObject> ();

		// Builds the scene of a level that is loaded (what the scene files hold in the engine).
		public static Action<string> BuildLevel;
		// The screen point held in the next frames, or null.
		public static Vector2? touch;

		public static IReadOnlyList<GameObject> objects {
			get { return scene; }
		}

		// A template (a prefab): not in the scene, only copied by Instantiate.
		public static GameObject Prefab (string name, params Type[] components) {
			return new GameObject (name, components, false);
		}

		public static void Reset () {
			scene.Clear ();
			Time.now = 0;
			Time.frameCount = 0;
			Input.Hold (new KeyCode[0]);
			Input.Hold (new KeyCode[0]);
			touch = null;
			GUI.Hold (null);
			GUI.Hold (null);
			GUI.color = new Color (1, 1, 1, 1);
			Application.loadedLevelName = null;
			Application.loading = null;
			BuildLevel = null;
		}

		public static void Load (string level) {
			scene.Clear ();
			Application.loadedLevelName = level;
			if (BuildLevel != null) {
				BuildLevel (level);
			}
		}

		// One frame: Start for new scripts, then Update, coroutines and OnGUI.
		public static void Frame (float deltaTime, params KeyCode[] keys) {
			Time.frameCount++;
			Time.now += deltaTime;
			Time.deltaTime = deltaTime;
			Input.Hold (keys);
			GUI.Hold (touch);
			foreach (MonoBehaviour script in Scripts ().Where (script => !script.started)) {
				script.started = true;
				script.Send ("Start");
			}
			foreach (MonoBehaviour script in Scripts ().Where (script => script.started)) {
				script.Send ("Update");
			}
			foreach (MonoBehaviour script in Scripts ()) {
				script.ResumeCoroutines ();
			}
			GUI.drawing = true;
			try {
				foreach (MonoBehaviour script in Scripts ().Where (script => script.started)) {
					script.Send ("OnGUI");
				}
			} finally {
				GUI.drawing = false;
			}
			EndFrame ();
		}

		// A contact between two objects: the scripts of each hear of the other. What they destroy or
		// load takes effect at once, as at the end of a frame.
		public static void Contact (GameObject a, GameObject b) {
			foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour> ().ToArray ()) {
				script.Send ("OnCollisionEnter2D", new Collision2D (b));
			}
			foreach (MonoBehaviour script in b.components.OfType<MonoBehaviour> ().ToArray ()) {
				script.Send ("OnCollisionEnter2D", new Collision2D (a));
			}
			EndFrame ();
		}

		static MonoBehaviour[] Scripts () {
			return scene.SelectMany (obj => obj.components.OfType<MonoBehaviour> ()).ToArray ();
		}

		static void EndFrame () {
			scene.RemoveAll (obj => obj.destroyed);
			string level = Application.loading;
			Application.loading = null;
			if (level != null) {
				Load (level);
			}
		}
	}
}
