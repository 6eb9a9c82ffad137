/*
 * When the player touches this object, plays the door sound and loads the LastBoss scene half a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {
	
    public AudioClip EnterDoor;

	void OnCollisionEnter2D(Collision2D coll){ 
		 if (coll.gameObject.tag == "Player"){
	       audio.PlayOneShot(EnterDoor);
		   StartCoroutine( NextStage() );
	 }
}
	IEnumerator NextStage()
{
	yield return new WaitForSeconds(.5f);
	Application.LoadLevel("LastBoss");
}
}
