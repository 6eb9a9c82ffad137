/*
 * A bullet that slides along its local X at a speed picked in Start, between SlideSpeedMin and
 * SlideSpeedMax, while tumbling 5 degrees per frame about X. Its first Shoot hit fades it to alpha
 * 0.2. After that any non-Barrage contact destroys it, as do Destroy and Player contacts.
 */
using UnityEngine;

public class StarBarrage : MonoBehaviour {
	
	public float SlideSpeedMin;
	public float SlideSpeedMax;
	float SlideSpeed;
	
	bool ColorFlag;
	
	// Use this for initialization
	void Start () {
	
	  SlideSpeed = Random.Range(SlideSpeedMin  , SlideSpeedMax);
	
	}
	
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
	    transform.Translate(SlideSpeed * Time.deltaTime , 0 , 0);
		//左右にランダムに動く
		transform.Rotate(5f , 0 ,0);
		//縦回転し続ける
	}
}
