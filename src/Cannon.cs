/*
 * A cooldown timer. SetReuseTime starts a 0.8-second wait, Update counts it down using frame time,
 * and CheckUse returns true once the wait has run out.
 */
using UnityEngine;

public class Cannon : MonoBehaviour {

	private float ReuseTime;

	void Update () 
	{
		// リユース時間が0より大きいなら
		if(this.ReuseTime > 0)
		{
			// リユース時間の計算
			this.ReuseTime -= Time.deltaTime;
		}else{
			this.ReuseTime = 0;
		}	
	}
	
	// 使用できるかのチェック
	public bool CheckUse()
	{
		bool OK_flg = false;
		// リユース時間が0なら真を返す
		if(this.ReuseTime <= 0)
		{
			OK_flg = true;
		}
		
		return OK_flg;
	}
	
	// リユース時間セット
	public void SetReuseTime(){
		this.ReuseTime = 0.8f;
	}
}
