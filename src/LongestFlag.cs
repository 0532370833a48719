/*
 * In normal mode and any unlisted mode, places a flag at the best distance saved under the
 * PlayerPrefs key "LongestRecord", defaulting to -100. In easy and EX modes the flag is hidden.
 */
using UnityEngine;

public class LongestFlag : MonoBehaviour {

	void Start () {

		if (Define.GAME_MODE == Define.DEFINE_NORMAL_MODE) {
			// プレイヤーの座標を記録
			this.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat( "LongestRecord" ,-100),this.gameObject.transform.position.y,this.gameObject.transform.position.z);

		} else if (Define.GAME_MODE == Define.DEFINE_EASY_MODE) {
			this.gameObject.SetActive(false);
		} else if (Define.GAME_MODE == Define.DEFINE_EX_MODE) {
			this.gameObject.SetActive(false);
		} else {
			// プレイヤーの座標を記録
			this.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat( "LongestRecord" ,-100),this.gameObject.transform.position.y,this.gameObject.transform.position.z);
		}
	
	}
}
