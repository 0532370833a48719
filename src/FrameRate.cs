/*
 * Shows a frames-per-second counter. Every half second of real time it divides the frames counted
 * since the last refresh by the elapsed time and writes the result through TextMeshObject as
 * "FPS:" with two decimals.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour {

	// テキスト更新頻度
	private const float UPDATE_INTERVAL = 0.5f;

	// TextMeshText
	private TextMeshObject text;

	// fps計算用変数
	private int frameCount;
	private float fps;
	private float oldTime;

	void Start () 
	{
		// オブジェクトの初期化
		this.text = this.GetComponent<TextMeshObject>();

		// 変数の初期化
		this.frameCount = 0;
		this.fps = 0.0f;
		this.oldTime = Time.realtimeSinceStartup;
	}

	void Update () 
	{
		// 前フレームからの時間
		float time = Time.realtimeSinceStartup - oldTime;

		// 更新時間の時間より経過していたら文字更新
		if(UPDATE_INTERVAL <= time){
			// Example: 31 frames over 0.52 s gives 59.62. Real time is used, so the time scale
			// does not affect the figure.
			this.fps = this.frameCount / time;
			this.text.text = "FPS:" + this.fps.ToString("F2");
			this.oldTime = Time.realtimeSinceStartup;
			this.frameCount = 0;
		}

		this.frameCount ++ ;
	}
}
