/*
 * Keyboard control for the player. The arrow keys run left or right, flip the sprite by negating
 * localScale.x and set the PlayerRun animator flag, Up jumps, and Space fires a Shoot object.
 * Touching a Field-tagged object resets JumpCounter, and the <= 1 check allows two jumps before
 * landing. Firing checks the sibling PlayerStamina's Stamina, which that component lowers on the
 * same key.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

  Vector2 Jump = new Vector2(0, 10);

  public float PlayerSpeed;
  
  Animator animator;
  
  int JumpCounter;
  
  public GameObject Shoot;
	
  Vector3 AddPos;
  
  PlayerStamina playerStamina;
  
	
  public AudioClip KesigomuShoot;
  public AudioClip KesigomuJump;


  void Start() 
  {

    animator = gameObject.GetComponent<Animator>();
    playerStamina = gameObject.GetComponent<PlayerStamina>();
  }


  void OnCollisionEnter2D(Collision2D coll){
   if (coll.gameObject.tag == "Field"){
    JumpCounter = 0;
   } 
  }
  // Update is called once per frame
  void Update () 
  {

    Vector3 PlayerScale = transform.localScale;

    if (Input.GetKey (KeyCode.LeftArrow)){ 
    //右か左か判定で入力があり，移動中だったら左に向く
   
      if(PlayerScale.x == 1.3f){
      	   // The flip happens only when scale.x is exactly 1.3 or -1.3, so the sprite must use
      	   // that scale.
      	   PlayerScale.x *= -1;
           transform.localScale = PlayerScale;
      }

      //キネコちゃんが走る
      animator.SetBool("PlayerRun", true);
  
      transform.Translate (-1 * PlayerSpeed * Time.deltaTime , 0 , 0);

    }
   
    // Left wins when both arrows are held.
    if (Input.GetKey (KeyCode.RightArrow) && !Input.GetKey (KeyCode.LeftArrow)){ 

     if(PlayerScale.x == -1.3f){
      	   PlayerScale.x *= -1;
           transform.localScale = PlayerScale;
      }

      animator.SetBool("PlayerRun", true);
   
      transform.Translate (PlayerSpeed * Time.deltaTime ,0 , 0);
    }
 
    if (!Input.GetKey (KeyCode.RightArrow)&&!Input.GetKey (KeyCode.LeftArrow))
    //左右どっちも移動入力無しだったら待機モードに変更
    {  
        animator.SetBool("PlayerRun", false);
    }

    if (Input.GetKeyDown (KeyCode.UpArrow) )
    {
      if(JumpCounter <= 1){
        audio.PlayOneShot(KesigomuJump);
        rigidbody2D.AddForce(Jump, ForceMode2D.Impulse);
      }
      JumpCounter ++;
     
    }

    if (Input.GetKeyDown (KeyCode.Space ) && playerStamina.Stamina >= 0)
	{
      audio.PlayOneShot(KesigomuShoot);
    
	  // The offset is 3/5 of scale.x, so with a scale of 1.3 the shot spawns 0.78 units ahead on
	  // the facing side.
	  AddPos = new Vector3(transform.localScale.x * 3.0f / 5,0,0);

     Instantiate(Shoot , transform.position + AddPos , Quaternion.identity);

    }//Spaceで射撃が出来る仕組み
 
    
  }
}
