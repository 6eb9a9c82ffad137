/*
 * On-screen button version of the player controls, drawn and read in OnGUI. The left and right
 * RepeatButtons move and flip the sprite. The Jump button allows two jumps before a Field contact
 * resets JumpCounter, and the Shoot button fires while Stamina is at least zero. Button positions
 * are fractions of the screen size, and each side is ButtonSize*2. The right-button and idle
 * checks redraw the left button's rectangle to test it again.
 */
using UnityEngine;

public class PlayerMoveBotton : MonoBehaviour {

  Vector2 Jump = new Vector2(0, 10);

  public float PlayerSpeed;
  
  Animator animator;
  
  int JumpCounter;
  
  public GameObject Shoot;//射撃の弾
	
  Vector3 AddPos;//射撃弾が出る位置調整
  
  PlayerStamina playerStamina;//PlayerStamina内に用意した弾とスタミナの仕組み

  public Texture ButtonRight;//ボタン
  public Texture ButtonLeft;
  public Texture ButtonJump;
  public Texture ButtonShoot;

  /// <summary>
  /// Set once in Start, so later screen size changes do not resize the buttons.
  /// </summary>
  int ButtonSize;
	


  void Start() 
  {

    animator = gameObject.GetComponent<Animator>();
    playerStamina = gameObject.GetComponent<PlayerStamina>();
    // On a 1280-wide screen, ButtonSize is 80, so each button is 160 pixels square.
    ButtonSize = Screen.width /16;
  }


  void OnCollisionEnter2D(Collision2D coll){
   if (coll.gameObject.tag == "Field"){
    JumpCounter = 0;
   }     //ジャンプし続けられないように
  }
   void OnGUI(){
     //ボタンを作る

     Vector3 PlayerScale = transform.localScale;

      // The left button sits at 11/16 of the width and 13/18 of the height, which is (880, 520) on
      // a 1280x720 screen.
      if (GUI.RepeatButton (new Rect (Screen.width * 11 / 16, Screen.height * 13 / 18, ButtonSize * 2, ButtonSize * 2),ButtonLeft)){ 
        //Position  と大きさの定義   そのボタンに入れる画像
      
      
        //右か左か判定で入力があり，移動中だったら左に向く
        if(PlayerScale.x == 1.3f){
      	    PlayerScale.x *= -1;
            transform.localScale = PlayerScale;
        }

        //キネコちゃんが走る
        animator.SetBool("PlayerRun", true);
  
        transform.Translate (-1 * PlayerSpeed * Time.deltaTime , 0 , 0);

      }
   
      // The right button is at 5/6 of the width. Its test also calls RepeatButton for the left
      // rectangle, so left takes priority when both are pressed.
      if (GUI.RepeatButton (new Rect (Screen.width * 5 / 6, Screen.height * 13 / 18, ButtonSize * 2, ButtonSize * 2) , ButtonRight)
      && !GUI.RepeatButton (new Rect (Screen.width * 11 / 16, Screen.height * 13 / 18, ButtonSize * 2, ButtonSize * 2),ButtonLeft)){ 

        if(PlayerScale.x == -1.3f){
      	   PlayerScale.x *= -1;
           transform.localScale = PlayerScale;
        }

        animator.SetBool("PlayerRun", true);
   
        transform.Translate (PlayerSpeed * Time.deltaTime ,0 , 0);
      }
 
  

 
      if (GUI.Button(new Rect(Screen.width * 3 / 16 , Screen.height * 13 / 18 , ButtonSize * 2 , ButtonSize *2) , ButtonJump)
      ) //ジャンプボタン
      {
        // JumpCounter grows on every press, even refused ones, and only a Field contact clears it.
        if(JumpCounter <= 1){
          rigidbody2D.AddForce(Jump, ForceMode2D.Impulse);
        }
        JumpCounter ++;
     
      }

      // Like the Space key, each shot costs one Stamina.
      if (GUI.Button(new Rect(Screen.width / 24 , Screen.height * 13 / 18 , ButtonSize * 2 , ButtonSize *2) , ButtonShoot
      ) && playerStamina.Stamina >= 0)　//射撃ボタン
	  {

	   playerStamina.Stamina --;

	   AddPos = new Vector3(transform.localScale.x * 3.0f / 5,0,0);

       Instantiate(Shoot , transform.position + AddPos , Quaternion.identity);//射撃弾を撃つ仕組み

      }

      // GUI buttons work only inside OnGUI, so this check is made here and not in Update.
      if (!GUI.RepeatButton (new Rect (Screen.width * 11 / 16, Screen.height * 13 / 18, ButtonSize * 2, ButtonSize * 2),ButtonLeft)
      && !GUI.RepeatButton (new Rect (Screen.width * 5 / 6, Screen.height * 13 / 18, ButtonSize * 2, ButtonSize * 2) , ButtonRight)){
      //左右どっちも移動入力無しだったら待機モードに変更
        animator.SetBool("PlayerRun", false);
      }
   
   }
}
