/*
 * Tracks Stamina and draws it as a yellow bar of segments. It lowers Stamina by one on each Space
 * press while it is at least zero, and regains one point every RecoveryStaminaSpeed seconds while
 * it is 14 or lower.
 */
using UnityEngine;
using System.Collections;

public class PlayerStamina : MonoBehaviour {

	public Texture BackLifeBar;
	public Texture FrontLifeBar;
	public int Stamina;//スタミナ
	public float RecoveryStaminaSpeed;//スタミナ回復スピード

	Color PlayerStaminaColor;
	bool CoroutineFlag;
	
	//スタミナを表示
	void OnGUI(){
		GUI.Label(new Rect(20, 30, 140, 22),BackLifeBar);
		
		PlayerStaminaColor = Color.yellow;
		GUI.color = PlayerStaminaColor;
		
		// The loop runs Stamina+1 times, so a Stamina of 0 still draws one 8-pixel segment.
		for (int i = 0; i <= Stamina; i++){
		  GUI.Label(new Rect(20 + (i * 8) , 30 , 8 , 22) ,FrontLifeBar);
		}
		
	}
	
	
	IEnumerator RecoveryStamina(){
	
	  if (Stamina <= 14){　//スタミナが15をきったら回復スピードの秒数がたつごとにスタミナが1ふえる
	    Stamina ++;
		
		CoroutineFlag = true;
		
		yield return new WaitForSeconds(RecoveryStaminaSpeed);
		
		CoroutineFlag = false;
		
	  }
	}
	// Update is called once per frame
	void Update () {
	  if (Input.GetKeyDown(KeyCode.Space) && Stamina >= 0){　　//Spaceを押したらスタミナが減る
	    Stamina --;
	   }
	   
	   if(!CoroutineFlag){　
	    StartCoroutine("RecoveryStamina");
	   }
	   
	}
}
