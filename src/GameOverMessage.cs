/*
 * Game-over banner. After StartMessage, each physics step plays the game-over sound once, slides
 * the message left by 2.8 until x passes -1000, and after 130 steps asks Result to start, exactly
 * once.
 */
using UnityEngine;

public class GameOverMessage : MonoBehaviour {

	private Vector3 Position;
	private int Life;
	private bool StartFlg;

	// リザルト
	public Result result;
	private bool result_flg;

	private bool sound_flg;

	public SoundManager sound_manager;

	// テキストメッシュ
	public TextMesh text_mesh;

	void Start () {
	
		this.Position = this.gameObject.transform.position;
		this.Life = 0;
		this.text_mesh.renderer.material.color = new Color(1.0f, 0.3f, 0.3f);

	}
	
	void FixedUpdate ()
	{
		if(this.StartFlg) 
		{		
			if(!this.sound_flg)
			{
				this.sound_flg = true;
				this.sound_manager.PlayOneShot(SoundManager.SE_GAMEOVER);
			}

			// 130 steps is 2.6 seconds at a 0.02 s fixed step.
			if(this.Life < 130)
			{
				this.Life ++;
			} else {
				if(!this.result_flg){
					this.result.StartResult();
					this.result_flg=true;
				}
			}
			
			
			// Movement stops at the first step where x is -1000 or less.
			if(this.Position.x > -1000)
			{
				// 移動
				this.Position.x -= 2.8f;
			}
			
			// 位置反映座標を反映
			gameObject.transform.position = this.Position;
		}
	}

	// メッセージスタートメソッド
	public void StartMessage()
	{
		// まだ動いていなかったら動かすフラグ入れる
		if(!this.StartFlg)
		{
			this.StartFlg = true; 
			// Reads the position again on start, so the slide continues from wherever the object
			// is now.
			this.Position = this.gameObject.transform.position;
		}
	}

}
