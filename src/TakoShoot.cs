/*
 * Moves an ink shot in the facing of the object named tako. A first Shoot hit fades it, and a
 * later contact removes it.
 */
using UnityEngine;

public class TakoShoot : MonoBehaviour {
	private GameObject Tako;
	private float TakoDirection;
	private bool GetDirection = false;
	private bool ColorFlag = false;
	private Vector3 ShootDirection;

	void Start () {
		Tako = GameObject.Find ("tako");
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
		// タコの墨の向きをタコの向きに合わせる
		if (!GetDirection) {
			// Read only on the first frame, so the shot keeps that facing even if tako turns
			// later.
			TakoDirection = Tako.transform.localScale.x;
			GetDirection = true;
		}
		ShootDirection = transform.localScale;
		ShootDirection.x = TakoDirection;
		transform.localScale = ShootDirection;
		// Moves 0.05 per frame, not scaled by deltaTime, so the speed depends on the frame rate.
		transform.Translate (-0.05f * TakoDirection, 0.0f, 0.0f);
	}
}
