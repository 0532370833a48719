/*
 * A pickup that removes itself as soon as an object tagged Player enters its trigger.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {

	// オブジェクトに衝突した時の処理
	void OnTriggerEnter(Collider collider){
		
		// プレイヤー
		if(collider.gameObject.tag == "Player")
		{
			//アイテムを削除する
			Destroy(this.gameObject);
		}
	}
	
}
