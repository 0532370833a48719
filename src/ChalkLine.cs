/*
 * A drawn chalk line that fades each physics step as its life drains and then destroys itself. It
 * drains faster once the player touches it and fastest when erased.
 */
using UnityEngine;

public class ChalkLine : MonoBehaviour {
	private bool DeleteFlg; 	
	public bool EraserDeleteFlg;
	private float LifeTime = 70f;
	public float LifeSpeed = 0.1f;
	public tk2dSprite sprite;

	void Start () {
	
	}
	
	/// <summary>
	/// Life starts at 70 and drains by 0.1, 1.0 or 2.3 per step, which takes about 700, 70 or 31
	/// steps. Alpha is LifeTime/70, drawn in white normally and in black in white mode.
	/// </summary>
	void FixedUpdate () 
	{
		// 削除処理
		if(this.EraserDeleteFlg) {
			this.LifeSpeed = 2.3f;
		} else if(this.DeleteFlg) {
			this.LifeSpeed = 1.0f;
		} else {
			this.LifeSpeed = 0.1f;
		}

		if(this.LifeTime > 0){
			this.LifeTime -= this.LifeSpeed;
		}else{
			Destroy(this.gameObject);
		}

		// スプライト制御
		if (!Define.DEFINE_WHITE_MODE_FLG) {
			this.sprite.color = new Color (1, 1, 1, this.LifeTime / 70);
		} else {
			this.sprite.color = new Color (0, 0, 0, this.LifeTime / 70);
		}

	}

	// オブジェクトに衝突した時の処理
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag == "Player"){
			this.DeleteFlg = true;
		}
	}
	
	public void EraserDelete()
	{
		this.EraserDeleteFlg = true;
	}

	// お札ゲット用
	public void SetLifeTime(float per)
	{
		// Scales the remaining life. For example, 0.4 leaves 28 of a fresh 70.
		this.LifeTime *= per;
	}
}
