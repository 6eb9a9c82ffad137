using UnityEngine;

/// <summary>
/// The camera tracks the player's x only while it is within 0 to 127, so it stops at the stage
/// edges.
/// </summary>
public class FollowPlayer : MonoBehaviour {
	
	public GameObject Player;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Player.transform.position.x >= 0  ){
		  if (Player.transform.position.x <= 127){
		    transform.position = new Vector3(Player.transform.position.x ,transform.position.y , transform.position.z);
			}
		}
	}
}
