using UnityEngine;

/// <summary>
/// Wall that removes itself once the linked UFO reports it has died.
/// </summary>
public class BoundWall1 : MonoBehaviour {
	
	public GameObject UFO; //BoundWallが消滅したかを受け取るためUFOを呼ぶ
	
  	bool deathFlag;　//UFOが消滅したか

	// Update is called once per frame
	void Update () {
		// Polled every frame, so UFO must stay assigned and keep its UFO1 component.
		deathFlag = UFO.GetComponent<UFO1>().DeathFlag; //UFO1を参照してDeathFlagを取り出す
		
		if( deathFlag ){
			Destroy(gameObject);
		}
	}
}
