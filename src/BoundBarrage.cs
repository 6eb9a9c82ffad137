/*
 * Gives a bouncing bullet a random push when it starts. Then, on each collision with one of the
 * four tagged walls, it plays a sound and adds an impulse of size Force pointing back away from
 * that wall. Hitting the player instead adds an impulse of Force on both axes, so the bullet
 * always goes up and to the right.
 */
using UnityEngine;

public class BoundBarrage : MonoBehaviour {
	
	public float Force; //弾き返す威力
	
	float RandomX; 　//Forceの最初の増加値
	float RandomY;　 //同上
	 
	float length;
	float unitX;　　//Xに掛かる力
	float unitY;　　//Yに掛かる力
	
	bool deathFlag;　//UFOが死んだかどうか
	
	public AudioClip boundBarrage; //壁にぶつかったときのSE

	void OnCollisionEnter2D(Collision2D coll){
		Vector2 AddForceUp    = new Vector2 ( 0,  Force * 1);   //上に弾く用
		Vector2 AddForceDown  = new Vector2 ( 0, -Force * 1);　 //下に弾く用
		Vector2 AddForceRight = new Vector2 ( Force * 1, 0  );　//右に弾く用
		Vector2 AddForceLeft  = new Vector2 (-Force * 1, 0  );　//左に弾く用
		Vector2 AddForce      = new Vector2 ( Force * 1 , Force *1);　//自機にあたったときに弾く用
		
		//上
		if(coll.gameObject.tag == "BoundWallN")
		{
			audio.PlayOneShot(boundBarrage);
			rigidbody2D.AddForce(AddForceDown, ForceMode2D.Impulse);
		}
		//下
		if(coll.gameObject.tag == "BoundWallS")
		{
			audio.PlayOneShot(boundBarrage);
			rigidbody2D.AddForce(AddForceUp, ForceMode2D.Impulse);
		}
		//右
		if(coll.gameObject.tag == "BoundWallE")
		{
			audio.PlayOneShot(boundBarrage);
			rigidbody2D.AddForce(AddForceLeft, ForceMode2D.Impulse);
		}
		//左
		if(coll.gameObject.tag == "BoundWallW")
		{
			audio.PlayOneShot(boundBarrage);
			rigidbody2D.AddForce(AddForceRight, ForceMode2D.Impulse);
		}
		
		//自機
		if(coll.gameObject.tag == "Player")
		{
			audio.PlayOneShot(boundBarrage);
			rigidbody2D.AddForce(AddForce, ForceMode2D.Impulse);
		}
		
	}

	// Use this for initialization
	void Start () {
		RandomX = Random.Range(-1f, 1f);//RandomX,Yに-1~1の値を格納
		RandomY = Random.Range(-1f, 1f);
		
		length = RandomX * RandomX + RandomY * RandomY;//XとYそれぞれの二乗の和
		
		// length is the sum of squares, not its root, and each part is divided by it. For example,
		// X=0.5 and Y=0.5 give a length of 0.5, units of (1,1) and a launch impulse of (3,3).
		unitX = RandomX / length;//それぞれのXとYをlengthでわる
		unitY = RandomY / length;
	
		Vector2 AddForce = new Vector2( unitX * 3 , unitY * 3 );//unitXと*３した値入れて弾く
		rigidbody2D.AddForce(AddForce, ForceMode2D.Impulse);
		
	}
}
