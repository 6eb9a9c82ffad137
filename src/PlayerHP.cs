using UnityEngine;
using System.Collections;

//プレイヤー体力処理スクリプト
public class PlayerHP :MonoBehaviour{


	public Texture BackLifeBar;					//体力バーの裏画像
	public Texture FrontLifeBar;				//体力バーの表画像
	public int HP;								//プレイヤーHP

	public int AttackPoint;						//受けたダメージ量

	//アニメーション
	Animator animator;

	/*点滅処理用*/
	private bool InvincibleFlag = false;		//ダメージを受けて無敵になるか確認

	//サウンド
	public AudioClip Attacked;

	/*体力値*/
	Color PlayerHpColor;						//体力値の色

	/*Startメソッド*/ 
	void Start () 
	{
		//コンポーネント取得
		animator = GetComponent<Animator>();
	}

	//攻撃されたときのコルーチン
	IEnumerator WaitAttacked() {

		//カラー管理
		Color c = renderer.material.color;

		//効果終了まで待機
		yield return new WaitForSeconds(0.3f);

		//Attacked停止
		 animator.SetBool("Attacked", false);

		//キャラの点滅処理
		yield return new WaitForSeconds(1.0f);

		//キャラのアルファ値を1に
		c.a = 1f;
		renderer.material.color = c;

		//点滅時の攻撃食らわないフラグ切
		InvincibleFlag = false;		
	}

	/*ライフバー用GUI*/
	void OnGUI()
	{
		/*プレイヤーのライフバー*/
		GUI.Label (new Rect (20,10,140,22), BackLifeBar);

		/*体力値が5未満なら赤色表示*/
		if (HP >= 5)
		{
			PlayerHpColor = Color.green;
		}
		else
		{
			PlayerHpColor = Color.red;
		}

		/*指定した条件でライフバーを削っていく*/
		GUI.color = PlayerHpColor;	//色変更
		// Draws HP + 1 segments, each 8 pixels wide. HP 10 gives 11 segments from x 20 to 108, HP
		// 0 still shows one, and a negative HP shows none.
		for(int i = 0; i <= HP; i++)
		{
			GUI.Label (new Rect (20 + i * 8,10,8,22), FrontLifeBar);
		}
	}

	//当たり判定(衝突)
	void OnCollisionEnter2D(Collision2D Attack)
	{
		//エネミー弾に触れたら

		if ( Attack.gameObject.tag == "Enemy" || Attack.gameObject.tag == "Barrage")
		{

			// After a hit, Enemy and Barrage contacts are ignored for about 1.3 seconds (0.3 +
			// 1.0) until WaitAttacked clears the flag.
			if (!InvincibleFlag)		//点滅していないとき
			{
				/*カラー管理*/
				Color c = renderer.material.color;

				//Attackedアニメーション再生フラグをON
				animator.SetBool("Attacked", true);

				//ダメージを受けた直後でないかの確認
				InvincibleFlag = true;

				//キャラのアルファ値を0.X
				c.a = 0.7f;
				renderer.material.color = c;
				StartCoroutine("WaitAttacked");

				/*サウンド再生*/
				audio.PlayOneShot(Attacked);

				//ダメージ計算
				HP = HP - AttackPoint;
		
				//HPがマイナスになったら
				if(HP <= -1)
				{
					// HP 0 still counts as alive; only going below zero ends the game. For
					// example, HP 2 with AttackPoint 3 gives -1.
					Application.LoadLevel("GameOver");	//ゲームオーバーベル
				}
			}
		}
	}
}
