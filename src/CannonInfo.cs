using UnityEngine;

/// <summary>
/// Starts hidden; Pop(true) shows it and Pop(false) hides it again.
/// </summary>
public class CannonInfo : MonoBehaviour {
	
	void Start () {
		
		// 初めは非表示
		Pop (false);
		
	}
	
	// ポップ フラグ true: 出てくる false 隠れる
	public void Pop(bool flg)
	{
		// 表示
		if(flg)
		{
			this.gameObject.SetActive(true);
			
		} else {
			// 非表示
			this.gameObject.SetActive(false);
		}
	}
}
