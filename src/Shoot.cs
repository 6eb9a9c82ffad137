using UnityEngine;

/// <summary>
/// The player's shot, moving along the player's facing at the moment it was spawned.
/// </summary>
public class Shoot : MonoBehaviour {
	
	GameObject Player;
	float PlayerDirection;
	bool GetDirection;

	// Use this for initialization
	void Start () {
	
	  // The player object must be named exactly KesigomuChan.
	  Player = GameObject.Find ("KesigomuChan");
	//キネコちゃんの弾　弾削除　設定とアニメーションが独自で持っているタグのShootでつじつまを合わせている

	
	}
	
	void OnCollisionEnter2D(Collision2D coll){
	// Passes through the player and other shots; anything else destroys it.
	if (coll.gameObject.tag != "Player"){
	   if (coll.gameObject.tag != "Shoot"){
		Destroy(gameObject);
	  }
	}
  }
	// Update is called once per frame
	void Update () {
	
	   if (!GetDirection){   //キネコちゃんを参照してScaleを取り出す
	   // Read once, so turning after firing does not change the shot's path.
	   PlayerDirection = Player.transform.localScale.x;
	   GetDirection = true;
	   }
	   // Per-frame step; with scale ±1.3 this moves 0.13 units each frame.
	   transform.Translate(0.1f * PlayerDirection , 0 , 0);//PlayerDirection弾がまっすぐ進むのは取り出したScaleがx軸にだけかかるため．
	
	}
}
