/*
 * A bullet that travels along its local down axis at BarrageSpeed units per second. Its first
 * Shoot hit fades it to alpha 0.2. After that any non-Barrage contact destroys it, as does a
 * Destroy or Player contact.
 */
using UnityEngine;

public class MoveBarrage : MonoBehaviour {
	
	public float BarrageSpeed;
	bool ColorFlag; //一回Shootと当たったときに色が２回変わらないように弾の色が変わったかどうか
	
	void OnCollisionEnter2D(Collision2D coll){

	 Color Color = renderer.material.color;
	

  if (coll.gameObject.tag != "Barrage"){
    if (coll.gameObject.tag == "Shoot" && !ColorFlag){	
	    Color.a = 0.2f;
	    renderer.material.color = Color ;
	    ColorFlag = true;
		}else if(ColorFlag || coll.gameObject.tag == "Destroy" || coll.gameObject.tag == "Player"){

		Destroy(gameObject);
      }
   }
  }
	// Update is called once per frame
	void Update () {
	
		transform.Translate(0,-1  * BarrageSpeed *Time.deltaTime,0);
	
	}
}
