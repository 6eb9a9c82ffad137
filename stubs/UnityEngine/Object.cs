// Stand-in for the Unity engine (not the engine itself): objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// 破棄はフレームの終わりに効く
		public static void Destroy (Object obj) {
			((GameObject)obj).destroyed = true;
		}

		// テンプレートの生きたコピーをシーンに置く
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here; a component passed in throws on this cast,
			// unlike Unity, which also copies a component's object.
			GameObject template = (GameObject)original;
			GameObject copy = new GameObject (template.name + "(Clone)") { tag = template.tag };
			copy.components.Clear ();
			foreach (Component component in template.components) {
				copy.components.Add (component.CopyFor (copy));
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// No Awake is sent to the copy's scripts, unlike Unity, which calls Awake during
			// Instantiate; here their first message is Start in the next frame.
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;

		// The host's own: a new object in the scene, with these components.
		public GameObject (string name, params Type[] components) : this (name, components, true) {
		}

		internal GameObject (string name, Type[] components, bool inScene) {
			this.name = name;
			AddComponent (typeof (Transform));
			foreach (Type type in components) {
				AddComponent (type);
			}
			if (inScene) {
				Host.scene.Add (this);
			}
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		// The host's own: how a scene is put together.
		public Component AddComponent (Type type) {
			Screen.constructing = true;
			Component component;
			try {
				component = (Component)Activator.CreateInstance (type);
			} finally {
				Screen.constructing = false;
			}
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) return found;
			}
			return null;
		}

		/// <summary>
		/// Matches the exact name only, so a name with '/' is not read as a hierarchy path as Unity
		/// reads it.
		/// </summary>
		public static GameObject Find (string name) {
			return Host.scene.Find (obj => obj.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// フィールドの値ごとコピーし、コピー先のオブジェクトに属させる
		internal virtual Component CopyFor (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// 自分の回転した軸に沿って動く
		public void Translate (float x, float y, float z) {
			position = position + rotation * new Vector3 (x, y, z);
		}

		// 自分の軸のまわりに z, x, y の順で回る
		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.AngleAxis (y, new Vector3 (0, 1, 0))
				* Quaternion.AngleAxis (x, new Vector3 (1, 0, 0)) * Quaternion.AngleAxis (z, new Vector3 (0, 0, 1));
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		List<Coroutine> coroutines = new List<Coroutine> ();

		// 最初の yield まではすぐに進む
		public void StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine (routine);
			if (coroutine.Step ()) {
				coroutines.Add (coroutine);
			}
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Method (methodName).Invoke (this, null));
		}

		MethodInfo Method (string name) {
			return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// メッセージは名前で届く（private でも）
		internal void Send (string message, params object[] args) {
			MethodInfo method = Method (message);
			if (method != null) {
				method.Invoke (this, args);
			}
		}

		internal void ResumeCoroutines () {
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutine.Due () && !coroutine.Step ()) {
					coroutines.Remove (coroutine);
				}
			}
		}

		internal override Component CopyFor (GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor (owner);
			copy.started = false;
			copy.coroutines = new List<Coroutine> ();
			return copy;
		}
	}

	class Coroutine {
		readonly IEnumerator routine;
		int frame;
		double until;

		internal Coroutine (IEnumerator routine) {
			this.routine = routine;
		}

		// null は次のフレーム、WaitForSeconds はその時刻に達したフレームで再開
		internal bool Due () {
			return Time.frameCount >= frame && Time.now >= until;
		}

		internal bool Step () {
			if (!routine.MoveNext ()) return false;
			frame = Time.frameCount + 1;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			until = wait == null ? 0 : Time.now + wait.seconds;
			return true;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
