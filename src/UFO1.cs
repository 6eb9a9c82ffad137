/*
 * Runs a boss UFO fight whose phases are driven by HP thresholds checked in Update. The fight
 * starts once KesigomuChan's x position reaches -7. From then on the UFO drifts between random
 * points inside the area rectangle and only takes damage after a one-second delay. Dropping to
 * ToNextHP stops the drifting and starts a repeating bound-barrage loop. At zero HP the death
 * animation plays, a Door appears four seconds later, and the UFO slides downward every frame.
 */
using UnityEngine;
using System.Collections;				//コルーチンに必要

public class UFO1 : MonoBehaviour {

	public GameObject UFOBack;			//UFOの背景
	public GameObject BoundBarrage;		//バウンド弾幕
	public GameObject KesigomuChan;		//ケシゴムちゃん
	public GameObject Door;				//扉
	public float minTime = 1.0f;		//移動残り時間（min)
	public float maxTime = 2.0f;		//移動残り時間（max)
	public Transform areaTopLeft;		//移動範囲左上
	public Transform areaBottomRight;	//移動範囲右下
	public float pat2BarrageWait;		//一発ごとのバウンド弾幕間隔
	public int HP;						//UFOのHP
	/// <summary>
	/// HP thresholds are compared with &lt;=, so a big drop in one frame can trip several phases at
	/// once.
	/// </summary>
	public int ToNextHP;				//ここのHPになると次のパターンへ移行
	public int ToNextHP2;				//ここのHPになるとパターン2-2へ移行
	public int ToNextHP3;				//このHPになると最終形態に移行
	public int pat2BarrageNum;			//パターン2のバウンド発射数
	/// <summary>
	/// Counts barrages fired, so patern2 fires at most pat2BarrageNum in total.
	/// </summary>
	private int pat2Counter;			//パターン2でのカウント
	public bool BarrageFlag = false;	//うごメモ弾幕
	/// <summary>
	/// Shots only deal damage while this is true. It turns on one second into patern1_1 and off in
	/// Death.
	/// </summary>
	public bool aura = false;			//UFO無敵覚醒
	public bool DeathFlag = false;		//死亡判定
	/// <summary>
	/// Flag1 to Flag4 each let their HP check in Update run only once.
	/// </summary>
	private bool Flag1 = true;
	private bool Flag2 = true;
	private bool Flag3 = true;
	private bool Flag4 = true;
	private bool StartFlag = true;
	private bool RandomMoveFlag = false;
	/// <summary>
	/// False means Update should start patern2 on the next frame.
	/// </summary>
	private bool patern2Flag = true;
	private Vector3 BasePos = new Vector3 (0,0,0);	// 元あった座標に戻す用
	private Vector3 toPos;							//移動先座標
	private Animator animator;
	private float KesigomuChanPos;

	public AudioClip boundBarrage;
	public AudioClip EnemyAttacked;

	//色変更のコルーチン
	IEnumerator Color ()
	{
		// Color is a struct, so c is a copy taken before the wait. Only its alpha is reset to 1
		// afterwards, which ends the 0.5 flash set by the hit.
		Color c = GetComponent<Renderer>().material.color;			//色変更
		yield return new WaitForSeconds(0.2f);
		c.a = 1f;
		GetComponent<Renderer>().material.color = c;
	}
	//ランダムに座標移動
	IEnumerator MoveXY (Vector3 ToPos)
	{
		Vector3 from_position = transform.position;
		Vector3 to_position = ToPos;
		
		float start_time = Time.time;
		// Each leg gets its own random duration. For example, with 1.5 s and 0.75 s elapsed, t is
		// 0.5 and the UFO is halfway.
		float move_time = Random.Range(minTime,maxTime);
		
		//ゆっくり動かす範囲指定
		while(true)
		{
			float t = (Time.time-start_time)/move_time;
			transform.position = Vector3.Lerp(from_position, to_position, t);
			// The check comes after Lerp, which clamps t, so the final frame lands exactly on the
			// target.
			if(t>=1.0f) break;
			yield return null;
		}
		//動かし方変更
		if (RandomMoveFlag) {
			// Y uses bottomRight then topLeft, so min is below max.
			Vector3 toPos = new Vector3 (Random.Range (areaTopLeft.position.x, areaBottomRight.position.x),
		                             Random.Range (areaBottomRight.position.y, areaTopLeft.position.y),
		                             transform.position.z);
			StartCoroutine (MoveXY (toPos));
		} else if (!to_position.Equals (BasePos)) {
			// Once a move reaching BasePos finishes, neither branch runs and the chain ends.
			StartCoroutine (MoveXY (BasePos));						//ランダム移動が終わったら初期位置に戻る
		}
	}
	//UFOが攻撃をくらって減るHP
	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.tag == "Shoot" && aura == true)
		{
			Color c = GetComponent<Renderer>().material.color;		//クラスの入れ物作成
			// Each qualifying hit removes exactly 1 HP.
			HP -=1;	
			c.a = 0.5f;
			GetComponent<Renderer>().material.color = c;
			GetComponent<AudioSource>().PlayOneShot(EnemyAttacked);		//SE再生

			StartCoroutine(Color());
		}
		if (coll.gameObject.tag == "Destroy")
		{
			Destroy(gameObject);
		}
	}

	//初めのパターン
	IEnumerator patern1_1(){
		// This must be set before MoveXY finishes, or the chain would head to BasePos.
		RandomMoveFlag = true;

		Vector3 toPos = new Vector3 (Random.Range (areaTopLeft.position.x, areaBottomRight.position.x),									//ランダムで設定
	                             Random.Range (areaBottomRight.position.y, areaTopLeft.position.y),
	                             transform.position.z);
		StartCoroutine (MoveXY (toPos));

		yield return new WaitForSeconds (1.0f);

		aura = true;													//敵のUFO入場

		Instantiate (UFOBack, transform.position, Quaternion.identity);

		BarrageFlag = true;												//うごメモチェック判定
		yield return null;
	}
	//HP２
	IEnumerator patern1_2(){
		BarrageFlag = false;
		// The current leg still finishes, then MoveXY returns the UFO to BasePos.
		RandomMoveFlag = false;											//ランダム移動を止める
		toPos = BasePos;												//UFO初期位置に戻す
		patern2Flag = false;											//パターン2開始
		yield return null;
	}
	//HP２のパターン
	IEnumerator patern2(){
		toPos = new Vector3 (Random.Range (areaTopLeft.position.x, areaBottomRight.position.x),
	                             Random.Range (areaBottomRight.position.y, areaTopLeft.position.y),
	                             transform.position.z);

		// Set right away so Update starts no second copy during the wait.
		patern2Flag = true;

		if (pat2Counter < pat2BarrageNum) {
			GetComponent<AudioSource>().PlayOneShot(boundBarrage);											//バウンドの音再生
			Instantiate (BoundBarrage, transform.position, Quaternion.identity);							//バウンド発射
			pat2Counter ++;
		}

		yield return new WaitForSeconds (pat2BarrageWait);

		// Clearing this lets Update start the next round, so shots come once per pat2BarrageWait.
		patern2Flag = false;
	}
	//UFO死亡
	IEnumerator Death(){
		BarrageFlag = false;
		aura = false;
		DeathFlag = true;
		RandomMoveFlag = false;
		toPos = BasePos;

		animator.SetBool ("death", true);
		// The Door spawns only after this fixed four-second wait.
		yield return new WaitForSeconds (4.0f);

		Vector3 DoorPos = new Vector3 (7.4f, -4.2f, 0f);
		Instantiate (Door, DoorPos, Quaternion.identity);
	}
	void Start () {
		animator = GetComponent<Animator> ();
	}

	//死亡後座標変更して隠蔽
	void AfterDeath(){
		// The UFO moves 0.02 units per frame, so its speed depends on frame rate.
		transform.Translate (0f, -0.02f, 0f);
	}

	void Update () {
		KesigomuChanPos = KesigomuChan.transform.position.x;

		//ケチャの座標変数と-7の座標比較
		if (KesigomuChanPos >= -7.0 && StartFlag == true) {
			// Cleared first so the intro starts only once.
			StartFlag = false;
			StartCoroutine (patern1_1());								//コルーチンでパターン1-1を呼び出し
		}

		//UFOの与HPとboss自身のHPと比較
		if (HP <= ToNextHP && Flag1 == true) {
			Flag1 = false;											
			StartCoroutine (patern1_2 ());								//パターン1-2呼び出し
		}

		if (patern2Flag == false) {
			StartCoroutine (patern2 ());								//パターン2のコルーチン呼び出し
		}

		if (HP <= ToNextHP2 && Flag2 == true) {
			Flag2 = false;
		}

		if (HP <= ToNextHP3 && Flag3 == true) {
			Flag3 = false;
			// Turns BarrageFlag back on, which patern1_2 had cleared.
			BarrageFlag = true;
		}

		if (HP <= 0 && Flag4 == true) {
			Flag4 = false;
			StartCoroutine (Death ());
		}
		// Stays set, so the sinking never stops.
		if (DeathFlag == true) {
			AfterDeath();
		}
	}
}
