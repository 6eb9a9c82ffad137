/*
 * Loads the MainGame scene when the Space key is pressed.
 */
using UnityEngine;

public class TitleToMainGame : MonoBehaviour {

	// スペースキーを押すと、メインゲーム画面へ
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space)) {
			Application.LoadLevel("MainGame");
		}
	}
}
