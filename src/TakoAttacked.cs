/*
 * Leaves an object unchanged for 2 seconds, then lowers its alpha by 0.1 per second and removes it
 * at zero; from full alpha that takes 10 seconds.
 */
using UnityEngine;
using System.Collections;

public class TakoAttacked : MonoBehaviour {
	private bool ChangeFlag = false;

	// 徐々に透明にする
	void Start () {
		StartCoroutine ("ColorChange");
	}
		
	// 2秒後に透明にする
	IEnumerator ColorChange(){
		yield return new WaitForSeconds (2.0f);
		ChangeFlag = true;
	}
		
	void Update () {
		if (ChangeFlag) {
			Color ThisColor = renderer.material.color;
			ThisColor.a -= 0.1f * Time.deltaTime;
			renderer.material.color = ThisColor;
			if (ThisColor.a <= 0) {
				Destroy (gameObject);
			}
		}
	}
}
