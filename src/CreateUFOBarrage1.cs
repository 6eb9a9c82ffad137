/*
 * Fires bullets from this object's position while the UFO's UFO1 component reports BarrageFlag as
 * true, using the Patern01 coroutine. Update starts the coroutine only when CoroutineFlag is
 * clear, and the coroutine holds that flag for its whole run. Shots are therefore spaced by a
 * random wait between BarrageCreateTimeMin and BarrageCreateTimeMax. Only the first run waits
 * WaitTime before firing.
 */
using UnityEngine;
using System.Collections;

public class CreateUFOBarrage1 : MonoBehaviour {
	
	public GameObject Barrage;//弾
	public GameObject UFO;//UFO
	
	bool barrageFlag; //弾を撃っていいかUFO1のBarrageFlagを参照して撃って良ければtrue悪ければfalse
	public float BarrageCreateTimeMin; //弾が撃たれる一番最初の確立
	public float BarrageCreateTimeMax; //　　　　　　　　　　最後の
	public float BarrageAngleMin; //弾の角度が入れられるランダム変数
	public float BarrageAngleMax;
	
	public float WaitTime;//すぐに弾が飛んでくるのを避ける待ち時間
	
	float AddAngle; //③の説明があるInstan~のなかで使う
	
	Vector3 Z_Axis  = new Vector3(0 , 0, 1);//弾にかける角度
	
	bool CoroutineFlag;　　//今弾が飛んできているかどうか
	
    bool Flag1 = true;//最初に弾が飛んでこないようにするためのフラグ
	
	IEnumerator Patern01(){
		
		CoroutineFlag = true;　//今弾が飛んできている
		
		if (Flag1){ //弾が飛ぶまでのwaittime
		  yield return new WaitForSeconds(WaitTime);
		  Flag1 = false;
		}

	    AddAngle = Random.Range(BarrageAngleMin , BarrageAngleMax); //②ここで角度を入れる　　　addAngle内にRandom~~で入れられた数値が入る

	    // The bullet spawns rotated AddAngle degrees about Z.
	    Instantiate(Barrage ,transform.position , Quaternion.AngleAxis(AddAngle ,Z_Axis) ); 
		//（一番最初の変数が生成するオブジェクト,どこに生成するか,どの方向に生成するか～．AngleAxisはなん度分まわしてくるか，（）()（）内によって変数がかわる）
		
		yield return new WaitForSeconds(Random.Range(BarrageCreateTimeMin , BarrageCreateTimeMax));//弾が生成される待ち時間を入れる
		
		CoroutineFlag = false;//今飛んできていない
		
	}
	
	// Update is called once per frame
	void Update () {
		
		barrageFlag = UFO.GetComponent<UFO1>().BarrageFlag; //UFO1の弾が撃っていいかどうかのフラグを参照
		
		if(!CoroutineFlag && barrageFlag){//coroutineがFlaseでBarrageがtrueだったら ＊２回に１回実行されるのはUFO1で!BarrageFlagを実行しているので
			StartCoroutine("Patern01");//Patern01を実行
			
		}
	

	
		
	}
}
