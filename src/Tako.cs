/*
 * Moves an enemy sideways and, after random delays, turns it around and has it spit ink. A first
 * Shoot hit fades it, and a later contact, or any Destroy or Player contact, removes it. Update
 * restarts each delay coroutine whenever its flag is clear. Each coroutine sets its flag before
 * waiting, so only one turn and one spit are pending at a time.
 */
using UnityEngine;
using System.Collections;

public class Tako : MonoBehaviour {

	public float TakoDirectionTimeMin;			// タコの向きを変える時間の最小値
	public float TakoDirectionTimeMax;			// タコの向きを変える時間の最大値
	public float CreateShootTimeMin;			// タコが墨を吐く最小の時間
	public float CreateShootTimeMax;			// タコが墨を吐く最大の時間
	public GameObject TakoShoot;				// タコの墨プレファブ
	private float TakoWalk = -0.8f;				// タコの移動速度
	private bool DirectionFlag = false;			// タコが向きを変えているか
	private bool CreateShootFlag = false;		// タコが墨を吐くか
	private bool ColorFlag = false;				// 色が薄くなっているか
	/// <summary>
	/// Copied from localScale every frame in Update, so a turn flips whatever scale the object has
	/// at that moment.
	/// </summary>
	private Vector3 direction;					// タコの向きを記録
	private Vector3 AddPos;						// 墨を吐く位置を調節

	// タコの向きを変える
	IEnumerator DirectionTako () {
		DirectionFlag = true;
		yield return new WaitForSeconds (Random.Range (TakoDirectionTimeMin, TakoDirectionTimeMax));
		direction.x *= -1;
		TakoWalk *= -1;
		transform.localScale = direction;
		DirectionFlag = false;
	}

	// タコが墨を吐く
	IEnumerator Shoot () {
		CreateShootFlag = true;
		yield return new WaitForSeconds (Random.Range (CreateShootTimeMin, CreateShootTimeMax));
		// The offset is 3/5 of the scale's x. With x = 1 the ink appears 0.6 to the left of the
		// body, and with x = -1 it appears 0.6 to the right.
		AddPos = new Vector3 (transform.localScale.x * 3/5, 0.0f, 0.0f);
		Instantiate (TakoShoot, transform.position - AddPos, Quaternion.identity);
		CreateShootFlag = false;
	}
		
	// 当たり判定
	void OnCollisionEnter2D(Collision2D coll){
		Color ThisColor = renderer.material.color;
		if (coll.gameObject.tag == "Enemy") {
		} else if (coll.gameObject.tag == "Barrage") {
		} else if (coll.gameObject.tag == "Shoot" && !ColorFlag) {
			ThisColor.a = 0.5f;
			renderer.material.color = ThisColor;
			ColorFlag = true;
		} else if (ColorFlag || coll.gameObject.tag == "Destroy" || coll.gameObject.tag == "Player") {
			Destroy(gameObject);
		}
	}

	// 毎フレーム処理
	void Update () {
		// タコの向きを変える
		if (!DirectionFlag) {
			StartCoroutine ("DirectionTako");
		}
		// タコが墨を吐く
		if (!CreateShootFlag) {
			StartCoroutine ("Shoot");
		}
		direction = transform.localScale;
		transform.Translate (TakoWalk * Time.deltaTime, 0.0f, 0.0f);
	}
}
