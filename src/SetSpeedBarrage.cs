/*
 * A bullet that spins 2 degrees per frame for its first 200 frames and then stops, while moving
 * along its local down axis at Speed per second, so the spin curves its path. Its first Shoot hit
 * fades it to alpha 0.5, and later non-Enemy, non-Barrage hits destroy it.
 */
using UnityEngine;

public class SetSpeedBarrage : MonoBehaviour {

	bool ColorFlag; //一回Shootと当たったときに色が２回変わらないように弾の色が変わったかどうか

	public float Speed;

	int counter;
	
	float plusRotate = 2f;

	void OnCollisionEnter2D(Collision2D coll){

	 Color Color = renderer.material.color;
	

  if (coll.gameObject.tag != "Enemy"){
  	if (coll.gameObject.tag != "Barrage"){
    	if (coll.gameObject.tag == "Shoot" && !ColorFlag){	
	    Color.a = 0.5f;
	    renderer.material.color = Color ;
	    ColorFlag = true;
		}else if(ColorFlag || coll.gameObject.tag == "Destroy" || coll.gameObject.tag == "Player"){

		Destroy(gameObject);
      }
   }
  }
}

	// Update is called once per frame
	void Update () {
	
		transform.Rotate(0,0,plusRotate);
	    counter ++;
		
		if (counter == 200){
		  counter = 0;
		  plusRotate = 0f;
		}
	    transform.Translate(0,-1 * Speed *Time.deltaTime , 0);
	
	}
}
