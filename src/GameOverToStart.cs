using UnityEngine;


public class GameOverToStart : MonoBehaviour {
	// Update is called once per frame
	void Update () {
	// Space on the game-over screen returns to the title scene.
	if (Input.GetKeyDown (KeyCode.Space))
	    {
	      Application.LoadLevel("Title");
	    }
	}
}
