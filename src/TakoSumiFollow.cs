/*
 * Each frame copies the x position of the object named KesigomuChan and keeps its own y and z.
 */
using UnityEngine;

public class TakoSumiFollow : MonoBehaviour {
	private GameObject Player;	// プレイヤー

	void Start () {
		Player = GameObject.Find ("KesigomuChan");
	}
		
	// プレイヤーの移動に合わせて移動する
	void Update () {
		transform.position = new Vector3 (Player.transform.position.x, transform.position.y, transform.position.z);
	}
}
