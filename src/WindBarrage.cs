/*
 * Wanders along a fixed height and drops a LeafBarrage every half second. It removes itself once
 * the EnpituChan object's LastBoss component reports ClearFlag.
 */
using UnityEngine;
using System.Collections;

public class WindBarrage : MonoBehaviour {
	private GameObject LastBoss;
	public GameObject LeafBarrage;			// いちょうの葉
	private bool MoveXYFlag = true;			// x軸,y軸方向に移動する
	private bool CreateInstanceFlag = true;	// インスタンスを生成
	private bool clearFlag;					// クリア条件

	void Start () {
		LastBoss = GameObject.Find ("EnpituChan");
	}

	// x軸,y軸方向に移動する
	IEnumerator MoveXY(){
		// Cleared before moving and set again at the end, so Update starts the next move only
		// after this one finishes, giving back-to-back 2-second moves.
		MoveXYFlag = false;
		Vector3 from_position = transform.position;
		// The x is random between -3 and 6; y is always -2.1.
		Vector3 to_position = new Vector3(Random.Range(-3f, 6f), Random.Range(-2.1f, -2.1f), transform.position.z);
		float start_time = Time.time;
		float move_time = 2f;
		while (true) {
			float t = (Time.time - start_time) / move_time;
			transform.position = Vector3.Lerp(from_position, to_position, t);
			if (t >= 1f) break;
			yield return null;
		}
		MoveXYFlag = true;
	}

	// インスタンスを生成
	IEnumerator CreateInstance(){
		CreateInstanceFlag = false;
		yield return new WaitForSeconds(0.5f);
		Vector3 LeafPos = new Vector3 (transform.position.x, -4.2f, transform.position.z);
		Instantiate (LeafBarrage, LeafPos, Quaternion.identity);
		// Set after the spawn, so the next 0.5-second wait begins on the following Update.
		CreateInstanceFlag = true;
	}

	// 毎フレーム処理
	void Update () {
		// x軸,y軸方向に移動する
		if (MoveXYFlag) {
			StartCoroutine (MoveXY ());
		}
		// インスタンスを生成
		if (CreateInstanceFlag) {
			StartCoroutine (CreateInstance ());
		}
		// クリア時、削除する
		clearFlag = LastBoss.GetComponent<LastBoss>().ClearFlag;
		if (clearFlag) {
			Destroy (gameObject);
		}
	}
}
