/*
 * Holds the score, clamped to 0..99999999. Each frame the displayed number counts up by 3 toward
 * it and is shown with a 点 suffix on Japanese systems and pt otherwise.
 */
using UnityEngine;

public class Score : MonoBehaviour 
{

	public int score;
	private TextMesh text_mesh;			// オブジェクトのテキスト
  	private int disp_score;
	private string language;

	void Start () {
		this.text_mesh = (TextMesh)this.gameObject.GetComponent("TextMesh");	// テキストを取得
		this.language = Application.systemLanguage.ToString();

	}
	
	void Update () {
		
		// 毎フレームスコアを表示する
		if(this.disp_score < score){
			// Counting by 3 can overshoot for one frame: a display of 9 heading for 10 shows 12,
			// then drops to 10. A lowered score jumps down at once.
			this.disp_score+=3;
		} else {
			this.disp_score = score;
		}

		if(this.language == "Japanese") {
			this.text_mesh.text = this.disp_score + "点";	// 文字入力
		} else {
			this.text_mesh.text = this.disp_score + "pt";	// 文字入力
		}
	}
	
	// スコアを追加する
	public void AddScore( int p )
	{
		this.score += p;
		if (this.score < 0) {
			this.score = 0;
		}
		if (this.score > 99999999) {
			this.score = 99999999;
		}
	}
	
}
