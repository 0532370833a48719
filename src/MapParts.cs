/*
 * A map segment that destroys itself once the player's local x is more than 96 units beyond the
 * segment's world x.
 */
using UnityEngine;

public class MapParts : MonoBehaviour {
	
	private const int MAP_WIDTH = 96;	// マップの横幅の規定数値	
	public Player player;
	
	void Update () 
	{
		// マップの長さが規定 + プレイヤー座標 < マップの座標
		if(this.gameObject.transform.position.x + MAP_WIDTH < this.player.transform.localPosition.x){
			// 削除（このスクリプトを読み込んでいるゲームオブジェクト）
			Destroy(this.gameObject);
		}
	}

}
