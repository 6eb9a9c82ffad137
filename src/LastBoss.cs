/*
 * Runs a boss fight as four timed attack patterns that repeat in turn and change with the boss's
 * HP. Nothing happens until the KesigomuChan object's x position reaches -7, which arms pattern 1.
 * Each frame, Update starts the coroutine for whichever pattern flag is set and clears that flag.
 * The coroutine sets the flag again when it finishes, so the same pattern loops. Each "Shoot" hit
 * lowers HP by one. Exact HP thresholds move the boss to the next pattern, and HP 0 leads to death
 * and ClearFlag.
 */
using UnityEngine;
using System.Collections;

/*ラスボスツインバージョン(ケシゴムチャンもアニメ再生付き)*/
public class LastBoss : MonoBehaviour {

	//弾を管理するプレハブ
	public GameObject FireCharBarrage;				//ファイアチャージバレット
	public GameObject ThunderCharBarrage;			//サンダーチャージバレット
	public GameObject WindCharBarrage;				//ウインドチャージバレット

	//アニメーションを呼び出すケシゴムちゃん
	public GameObject KesigomuChan;					//CharaView用のケシゴムちゃん

	//アニメーション
	private Animator animator;

	//ケシゴムちゃんの位置
	private float KesigomuChanPos;					//ケシゴムちゃんのx座標

	//弾のフラグ
	private bool Patern1Flag;						//1つめのパターンフラグ
	private bool Patern2Flag;						//2つめのパターンフラグ
	private bool Patern3Flag;						//3つめのパターンフラグ
	private bool Patern4Flag;						//4つめのパターンフラグ
	private bool DeathFlag;							//死亡フラグ
	/// <summary>
	/// Shared by Patern3 and Patern4 and never set back to true, so at most one wind barrage spawns
	/// in the whole fight.
	/// </summary>
	private bool WindBarrageFlag = true;			//ウインドチャージバレットフラグ
	public  bool ClearFlag = false;					//死亡時、クリアフラグ

	//ラスボスのステータス
	public int HP;									//Boss弾HP
	public int Patern1to2;							//HPでパターンを変えるかどうかの基準(1→2)
	public int Patern2to3;							//HPでパターンを変えるかどうかの基準(2→3)
	public int Patern3to4;							//HPでパターンを変えるかどうかの基準(3→4)

	//ラスボスがスポーンしたかどうか
	private bool StartFlag = true;

	//処理制御用フラグ
	private bool Flag1 = true;						//パターン1の実行を制御
	private bool Flag2 = true;						//パターン2の実行を制御
	private bool Flag3 = true;						//パターン3の実行を制御
	private bool Flag4 = true;						//パターン4の実行を制御

	//サウンド
	public AudioClip Attacked;
	public AudioClip Attack;
	public AudioClip destroy;

	//Startメソッド
	void Start () {

		//コンポーネント取得
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// Each collision with a "Shoot"-tagged object costs exactly one HP and starts its own
	/// fade-back coroutine.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {

		//弾とあたった場合、HPを減らす
		if (coll.gameObject.tag == "Shoot") {

			//カラー管理
			Color c = renderer.material.color;

			//Boss弾機体に触れたらHPを減らす
			HP--;

			//キャラのアルファ値を0.5に
			c.a = 0.5f;
			renderer.material.color = c;

			/*サウンド再生*/
			audio.PlayOneShot(Attacked);

			//元のカラーに戻すためにコルーチン開始
			StartCoroutine(Color());
			}
		}

	/// <summary>
	/// Takes the color after the hit has set alpha to 0.5, then after 0.2 s writes it back with
	/// alpha 1. Any RGB change made during the wait is overwritten.
	/// </summary>
	IEnumerator Color() {

		Color c = renderer.material.color;

		//点滅させるためのコルーチン
		yield return new WaitForSeconds(0.2f);		//ダメージ効果終了まで待機

		//キャラのアルファ値を1に
		c.a = 1f;
		renderer.material.color = c;
	}

	//BossのAttackメソッド
	IEnumerator Patern1() {

		//アニメーション"Attack"を再生
		animator.SetTrigger("Attack");

		//巨大レーザー発射
		yield return new WaitForSeconds(0.3f);

		/*サウンド再生*/
		audio.PlayOneShot(Attack);

		//巨大レーザーBarrageプレハブを生成
		Instantiate(FireCharBarrage, transform.position, Quaternion.identity);

		//次の処理までの待機
		yield return new WaitForSeconds(1.5f);
		// Re-arms the pattern so the next Update restarts it, giving a 1.8 s loop (0.3 s plus 1.5
		// s).
		Patern1Flag = true;
	}

	/// <summary>
	/// One cycle lasts 1.8 s and fires the fire and thunder barrages together.
	/// </summary>
	IEnumerator Patern2() {

		//次の処理までの待機
		yield return new WaitForSeconds(1.5f);

		//アニメーション"Attack"を再生
		animator.SetTrigger("Attack");

		//巨大レーザー発射
		yield return new WaitForSeconds(0.3f);

		/*サウンド再生*/
		audio.PlayOneShot(Attack);

		//巨大レーザーBarrageプレハブを生成
		Instantiate(FireCharBarrage, transform.position, Quaternion.identity);

		//放電攻撃
		Instantiate(ThunderCharBarrage, transform.position, Quaternion.identity);
		Patern2Flag = true;
	}

	/// <summary>
	/// The shortest loop, at 1.3 s per cycle (1.0 s plus 0.3 s).
	/// </summary>
	IEnumerator Patern3() {

		//次の処理までの待機
		yield return new WaitForSeconds(1.0f);

		//アニメーション"Attack"を再生
		animator.SetTrigger("Attack");

		yield return new WaitForSeconds(0.3f);

		/*サウンド再生*/
		audio.PlayOneShot(Attack);

		//放電攻撃
		Instantiate(ThunderCharBarrage, transform.position, Quaternion.identity);

		//移動攻撃
		if (WindBarrageFlag) {
			Instantiate(WindCharBarrage, transform.position, Quaternion.identity);
			WindBarrageFlag = false;
			}

		Patern3Flag = true;
	}

	IEnumerator Patern4() {

		//次の処理までの待機
		yield return new WaitForSeconds(1.5f);

		//アニメーション"Attack"を再生
		animator.SetTrigger("Attack");

		//巨大レーザー発射
		yield return new WaitForSeconds(0.3f);

		/*サウンド再生*/
		audio.PlayOneShot(Attack);

		//巨大レーザーBarrageプレハブを生成
		Instantiate(FireCharBarrage, transform.position, Quaternion.identity);

		//放電攻撃
		Instantiate(ThunderCharBarrage, transform.position, Quaternion.identity);

		//移動攻撃
		if (WindBarrageFlag) {
			Instantiate(WindCharBarrage, transform.position, Quaternion.identity);
			WindBarrageFlag = false;
		}
		Patern4Flag = true;
	}

	/// <summary>
	/// Waits 5 s so the death animation can play before the clear is signalled to other scripts.
	/// </summary>
	IEnumerator Death() {

		//アニメーション再生までの待機
		yield return new WaitForSeconds(5.0f);

		ClearFlag = true;
	}

	//Updateメソッド
	void Update () {
		 // Read every frame, so KesigomuChan must be assigned or Update throws.
		 KesigomuChanPos = KesigomuChan.transform.position.x;

		// StartFlag makes this trigger fire only once, however long the x position stays at or
		// past -7.
		if (KesigomuChanPos >= -7 && StartFlag) {

			//出現制御用
			StartFlag = false;

			//パターン開始フラグ
			Patern1Flag = true;
		}

		/*HPの値を見てコルーチンを制御*/
		//パターン1
		if (Patern1Flag && Flag1) {
			StartCoroutine(Patern1());		//Boss弾開始
			Patern1Flag = false;		//次の実行防止
		}

		//パターン2
		if (Patern2Flag && Flag2) {
			StartCoroutine(Patern2());		//Boss弾開始
			Patern2Flag = false;		//次の実行防止
		}

		//パターン3
		if (Patern3Flag && Flag3) {
			StartCoroutine(Patern3());		//Boss弾開始
			Patern3Flag = false;		//次の実行防止
		}

		//パターン4
		if (Patern4Flag && Flag4) {
			StartCoroutine(Patern4());		//Boss弾開始
			Patern4Flag = false;		//次の実行防止
		}

		//死亡
		if (DeathFlag) {
			StartCoroutine(Death());	//撃破
			DeathFlag = false;			//次の実行防止
		}

		//パターン変更制御
		if (HP == Patern1to2 && Flag1) {
			//フラグ制御
			Flag1 = false;			//次の実行防止
			// For example, with Patern1to2 = 20, the hit that takes HP from 21 to 20 clears Flag1
			// here. Patern1 then never restarts, even though its running coroutine still sets
			// Patern1Flag again when it ends.
			Patern1Flag = false;
			Patern2Flag = true;
			animator.SetTrigger("Attacked");
		}

		// The thresholds are compared with ==, so they only work if HP passes through each one
		// exactly.
		if (HP == Patern2to3 && Flag2) {
			//フラグ制御
			Flag2 = false;			//次の実行防止
			Patern2Flag = false;
			Patern3Flag = true;
			animator.SetTrigger("Attacked");
		}

		if (HP == Patern3to4 && Flag3) {
			//フラグ制御
			Flag3 = false;			//次の実行防止
			Patern3Flag = false;
			Patern4Flag = true;
			animator.SetTrigger("Attacked");
		}

		// Flag4 makes the death sequence start only once, even if later hits push HP below zero.
		if (HP == 0 && Flag4) {
			//フラグ制御
			Flag4 = false;			//次の実行防止

			Patern4Flag = false;	
			DeathFlag = true;

			/*サウンド再生*/
			audio.PlayOneShot(destroy);

			/*アニメーション再生*/
			animator.SetTrigger("Attacked");
			// "Attacked" is triggered before "Death", so both triggers are set in the same frame.
			animator.SetTrigger("Death");

		}
	}
}
