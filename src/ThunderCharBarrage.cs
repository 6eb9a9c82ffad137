/*
 * Moves an object to a random point at the top and then lets it fall. On touching the player it
 * stops, places a Thunder object 1.35 below and removes itself 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class ThunderCharBarrage : MonoBehaviour {
	public GameObject Thunder;
	private bool MoveFlag = true;
	private Vector3 InstancePos;

	void Start () {
		StartCoroutine (MoveXY ());
	}

	void OnCollisionEnter2D(Collision2D coll){
		// プレイヤーとの当たり判定
		if (coll.gameObject.tag == "Player") {
			
			MoveFlag = false;

			// 立方体を生成
			InstancePos = new Vector3 (transform.position.x, transform.position.y-1.35f, transform.position.z);
			Instantiate (Thunder, InstancePos, Quaternion.identity);

			// 立方体の生成から0.2秒後に削除する
			StartCoroutine (HitAfter ());
		}
		// 下端に当たったとき、削除する
		if (coll.gameObject.tag == "Destroy") {
			Destroy (gameObject);
		}
	}

	IEnumerator MoveXY(){
		Vector3 from_position = transform.position;
		// The target x is random between -8 and 8; y is always 6 because both ends of the range
		// match.
		Vector3 to_position = new Vector3(Random.Range(-8f, 8f), Random.Range(6f, 6f), transform.position.z);
		float start_time = Time.time;
		float move_time = 1f;
		while (true) {
			float t = (Time.time - start_time) / move_time;
			// Update's fall also runs, but coroutines resume after Update. During this second the
			// Lerp overrides the fall, so the fall shows only once the move ends.
			transform.position = Vector3.Lerp(from_position, to_position, t);
			if (t >= 1f) break;
			yield return null;
		}
	}

	// 立方体の生成から0.2秒後に削除する
	IEnumerator HitAfter(){
		yield return new WaitForSeconds (0.2f);
		Destroy (gameObject);
	}

	// 毎フレーム処理
	void Update () {
		// 下に落下
		if (MoveFlag) {
			transform.Translate (0.0f, -1.0f * Time.deltaTime, 0.0f);
		}
	}
}
