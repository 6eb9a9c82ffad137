// Stand-in for the Unity engine (not the engine itself): the built-in components and assets that
// the scripts use. Nothing is drawn, played or simulated; what they are asked to do is kept.
using System.Collections.Generic;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class Material {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material ();

		internal override Component CopyFor (GameObject owner) {
			Renderer copy = (Renderer)base.CopyFor (owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class AudioSource : Component {
		// The stand-in's own: the clips played, in order.
		public List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) {
			played.Add (clip);
		}

		internal override Component CopyFor (GameObject owner) {
			AudioSource copy = (AudioSource)base.CopyFor (owner);
			copy.played = new List<AudioClip> ();
			return copy;
		}
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		// The stand-in's own: the triggers set, in order.
		public List<string> triggers = new List<string> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}

		public void SetTrigger (string name) {
			triggers.Add (name);
		}

		internal override Component CopyFor (GameObject owner) {
			Animator copy = (Animator)base.CopyFor (owner);
			copy.bools = new Dictionary<string, bool> ();
			copy.triggers = new List<string> ();
			return copy;
		}
	}

	public enum ForceMode2D {
		Impulse
	}

	// 質量1：力積がそのまま速度に加わる。速度で体を動かす物理はない
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity = velocity + force;
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; }

		internal Collision2D (GameObject other) {
			gameObject = other;
		}
	}
}
