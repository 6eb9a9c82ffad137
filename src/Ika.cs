/*
 * An enemy that moves left by a random Speed each frame. Its first Shoot hit only sets its alpha
 * to 0.5. After that any hit, or a Destroy or Player hit, removes it, while Enemy and Barrage
 * contacts are ignored.
 */
using UnityEngine;

public class Ika : MonoBehaviour {
	
	public float MaxSpeed;
	public float MinSpeed;
	float Speed;
	bool ColorFlag;
	
	// Use this for initialization
	
	void Start () {
		
	   Speed = Random.Range(MaxSpeed,MinSpeed);
	 
	}
	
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
	
		transform.Translate(Speed * -1 , 0 ,0 );
		
	}
}
