using UnityEngine;

/// <summary>
/// Leaf that sways sideways, drifts upward, and shrinks and grows in 60-frame halves.
/// </summary>
public class LeafBarrage : MonoBehaviour {
	
	float Xplus;//XのPositionを移動させる
	float Xplus_plus;　//Xplusに加算される数 
	float  SwayWiden;
	int counter = 1;
	
	float LeafScale = 1.2f;　//一枚の葉っぱの大きさ
	
	/// <summary>
	/// 60 steps of 0.0141 take the scale from 1.2 to about 0.35, staying above zero.
	/// </summary>
	float Scaleplus = 0.0141f; //数が小さくなることで0以下になるとオブジェクトが消えるため1フレームでのスケールの大きさを定める変数
	
	// Use this for initialization
	void Start () {
	   
	   Xplus = 3f;
	   Xplus_plus = -0.1f;
	   
	}
	
	void OnCollisionEnter2D(Collision2D coll){


  if (coll.gameObject.tag == "Destroy" || coll.gameObject.tag == "Shoot" || 
     coll.gameObject.tag == "Player" ){

	
	    Destroy(gameObject);

  }
}

	// Update is called once per frame
	void Update () {
	
	   transform.Translate(Xplus * Time.deltaTime , 1 * Time.deltaTime, 0);//第一引数Xplusは移動最初は大きく0Fに近づくにつれて小さくなり0から負の数になる

	   Xplus = Xplus + Xplus_plus;
	   
	   transform.localScale = new Vector3(LeafScale , LeafScale ,1);//大きさを一定にする
	   
	   transform.Rotate(Random.Range(-5f , 5f) , Random.Range(-5f , 5f) ,0 );//ランダムで回る
	   
	   LeafScale = LeafScale - Scaleplus;
	   
	   // At frame 60 the sway reverses and the scale turns to growing; SwayWiden adds 0.02 each
	   // half-cycle, so the sway widens.
	   if (counter == 60){
	     Xplus_plus = 0.1f + SwayWiden;
		 SwayWiden = SwayWiden + 0.02f;
		 Scaleplus = Scaleplus * -1;
	   }
	   if (counter == 120){
	     Xplus_plus = -0.1f - SwayWiden;
	     SwayWiden = SwayWiden + 0.02f;
		 // Resetting to 0 makes the increment below restart the cycle at 1.
		 counter = 0;
		 Scaleplus = Scaleplus * -1;
	   }
	   
	   counter ++;
	
	}
	
}
