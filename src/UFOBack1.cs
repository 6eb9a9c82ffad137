/*
 * Each frame follows the x and y of the object named UFO, and removes itself once that object's
 * UFO1 aura flag is false.
 */
using UnityEngine;

public class UFOBack1 : MonoBehaviour {
	private GameObject UFO;
	bool aura;

	void Start () {
		UFO = GameObject.Find ("UFO");
	}

	// 毎フレーム処理
	void Update () {
		aura = UFO.GetComponent<UFO1> ().aura;
		if (!aura) {
			Destroy (gameObject);
		}	
		// UFOの移動に合わせて移動する
		transform.position = new Vector3 (UFO.transform.position.x, UFO.transform.position.y, transform.position.z);
	}

}
