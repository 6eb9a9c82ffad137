/*
 * Moves the player to its starting point (-7.5, -3.6) when the game starts.
 */
using UnityEngine;

public class StartPosition : MonoBehaviour {

	// ゲーム開始時、プレイヤーを初期位置まで動かす
	void Start () {
		transform.position = new Vector3 (-7.5f, -3.6f, 0);
	}
}
