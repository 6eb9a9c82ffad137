/*
 * Removes its object 0.2 seconds after start, through a coroutine that waits before destroying.
 */
using UnityEngine;
using System.Collections;

public class Thunder : MonoBehaviour {
	
	// 立方体の生成から0.2秒後に削除する
	void Start () {
		StartCoroutine (Destroy ());
	}

	IEnumerator Destroy(){
		yield return new WaitForSeconds (0.2f);
		Destroy (gameObject);
	}
}
