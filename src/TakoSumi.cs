/*
 * When touched by a TakoShoot-tagged object, spawns the TakoAttacked prefab at this object's x,
 * with y and z set to 0.
 */
using UnityEngine;

public class TakoSumi : MonoBehaviour {
	public GameObject TakoAttacked;	// タコの墨が残った時

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "TakoShoot") {
			Vector3 pos = new Vector3 (transform.position.x, 0.0f, 0.0f);
			Instantiate (TakoAttacked, pos, Quaternion.identity);
		}
	}
}
