using UnityEngine;

/// <summary>
/// Drifts left until it touches an object tagged ClowdDestroy.
/// </summary>
public class Colowd : MonoBehaviour {
	
	float ClowdPos;
	
	void OnCollisionEnter2D(Collision2D coll){
	  if (coll.gameObject.tag == "ClowdDestroy"){
		Destroy(gameObject);
	  }
	}
	
	// Update is called once per frame
	void Update () {
		
		// Fixed step per frame, so the drift speed depends on the frame rate.
		transform.Translate(-0.01f,0,0);
	}
}
