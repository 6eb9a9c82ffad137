/*
 * Removes its object on contact with anything tagged Shoot.
 */
using UnityEngine;

public class WeekEnemy : MonoBehaviour {

	//プレイヤーのショットに当たった時、消える
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Shoot") {
			Destroy (gameObject);
		}
	}
}
