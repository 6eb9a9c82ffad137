/*
 * Glides to (3, -2) over one second, then replaces itself with a WindBarrage at that spot.
 */
using UnityEngine;
using System.Collections;

public class WindCharBarrage : MonoBehaviour {
	public GameObject WindBarrage;

	void Start () {
		StartCoroutine (MoveXY ());
	}

	// x軸,y軸方向に移動する
	IEnumerator MoveXY(){
		Vector3 from_position = transform.position;
		Vector3 to_position = new Vector3(3, Random.Range(-2f, -2f), transform.position.z);
		float start_time = Time.time;
		float move_time = 1f;
		while (true) {
			float t = (Time.time - start_time) / move_time;
			// Lerp clamps t to 1, so the last frame lands exactly on the target before the loop
			// breaks.
			transform.position = Vector3.Lerp(from_position, to_position, t);
			if (t >= 1f) break;
			yield return null;
		}
		Instantiate (WindBarrage, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}
}
