using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene at time 0 with a seeded random source, and steps frames of
/// 1/8 s, which add up exactly.
/// </summary>
public abstract class Stage {

	protected Stage () {
		Host.Reset ();
		Random.seed = 7;
	}

	protected static void Frames (int count, params KeyCode[] keys) {
		for (int i = 0; i < count; i++) {
			Host.Frame (0.125f, keys);
		}
	}

	// The main stage's player as the start builds it.
	protected static GameObject MainGame () {
		Host.BuildLevel = Program.Build;
		Host.Load ("MainGame");
		return GameObject.Find ("KesigomuChan");
	}

	protected static GameObject Tagged (string tag) {
		return new GameObject (tag) { tag = tag };
	}

	protected static GameObject[] All (string name) {
		return Host.objects.Where (obj => obj.name == name).ToArray ();
	}

	// Degrees about the z axis, 0 to 360.
	protected static float Angle (Quaternion turn) {
		return ((float)System.Math.Atan2 (turn.z, turn.w) * 360 / (float)System.Math.PI + 360) % 360;
	}

	protected static float Alpha (GameObject obj) {
		return obj.GetComponent<Renderer> ().material.color.a;
	}
}
