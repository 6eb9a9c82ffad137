using UnityEngine;
using System.Collections;

/// <summary>
/// Glides to a random spot, fires eight bullets in a ring, then destroys itself.
/// </summary>
public class FireCharBarrage : MonoBehaviour {
	
	public GameObject FireBarrage;
	
	float AddAngle = -30;
	
	 Vector3 Z_Axis  = new Vector3(0 , 0, 1);
	 
	// Use this for initialization
	void Start () {
		StartCoroutine(MoveXY());

	}
	
	/// <summary>
	/// Lerp clamps t at 1, so the last frame lands exactly on to_position before the loop exits.
	/// </summary>
	IEnumerator MoveXY() {
    // 最初の位置
    Vector3 from_position = transform.position;
 
    // しばらくして、移動すべき位置（ランダム）
    Vector3 to_position = new Vector3(Random.Range(-7.3f , 5), Random.Range(0f , 4f) , transform.position.z);
 
    // 動き始めた時刻
    float start_time = Time.time;
    // 移動時間
    float move_time = 1f;
 
    // 移動開始から移動時間が経過するまで移動し続ける。
    while (true) {
        // (今の時刻 - 開始時刻) / 移動時間で算出する
        // 移動開始から移動時間がたつと、 1.0が入る。
        float t = (Time.time - start_time) / move_time;
 
        // from_position から to_position に向かって移動させる。
        // 第3引数の t が、そのまま、移動完了への比率になる。
        // 0.0のときは移動開始時点の位置
        // 0.5のときは、移動開始から移動終了までの中間の位置。
        // 1.0のときは move_time が経過していて、 to_position に到着している
        transform.position = Vector3.Lerp(from_position, to_position, t);
 
        // ループを抜ける。
        if (t >= 1) break;
 
        // 1フレーム待つことを意味する。
        // 次のフレームに移動してから、これ以降を処理する。
        yield return null;
    
		}
		// Starting at -30 and adding 45 eight times gives angles 15, 60, ... 330, an even ring.
		for( int i = 1;i <= 8; i++ ){
		AddAngle = AddAngle + 45;
		Instantiate(FireBarrage ,transform.position , Quaternion.AngleAxis(AddAngle ,Z_Axis) );
		}
		
		Destroy(gameObject);
	}
}
