/*
 * Fires bullets at random angles between BarrageAngleMin and BarrageAngleMax while the player's X
 * lies between CreatePoint and CreateLastPoint, inclusive. Patern01 sets CoroutineFlag for its
 * whole run, so Update starts at most one at a time and shots are spaced by a random wait from the
 * time range.
 */
using UnityEngine;
using System.Collections;

public class Createbarrage : MonoBehaviour {
		public GameObject Barrage;
	
	    public GameObject Player;
	
		public float BarrageAngleMin;
		public float BarrageAngleMax;

		public float BarrageCreateTimeMin;
		public float BarrageCreateTimeMax;
	
		public float CreatePoint; //弾が生成されるプレイヤー域
		
		public float CreateLastPoint; //生成が終わるプレイヤー域
	
		float AddAngle;
		
		bool CoroutineFlag;
	
		Vector3 Z_Axis  = new Vector3(0 , 0, 1);

		IEnumerator Patern01(){
	   
		  CoroutineFlag = true;
	
	      AddAngle = Random.Range(BarrageAngleMin , BarrageAngleMax);

	      Instantiate(Barrage ,transform.position , Quaternion.AngleAxis(AddAngle ,Z_Axis) );
		  yield return new WaitForSeconds(Random.Range(BarrageCreateTimeMin , BarrageCreateTimeMax));
		
		  CoroutineFlag = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	   if (Player.transform.position.x >= CreatePoint){
	 	 if (Player.transform.position.x <= CreateLastPoint && !CoroutineFlag){
		  StartCoroutine("Patern01");
		  
		 }
	 }
	}
}
