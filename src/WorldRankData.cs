/*
 * One row of the world ranking: SetRankData fills the rank, name and score text, and Update fades
 * the row as it moves past the TopFade or BottomFade markers, deactivating the text once it is
 * fully transparent.
 */
using UnityEngine;

//ワールドランキングデータ
public class WorldRankData : MonoBehaviour
{
	public TextMesh num_text = null;		//順位
	public TextMesh name_text = null;		//名前
	public TextMesh score_text = null;		//スコア
	public GameObject text_object = null;	//テキストオブジェクト
	public GameObject TopFade = null;		//上
	public GameObject BottomFade = null;	//下
	float Alpha = 1.0f;						//α値

	//初期化
	void Start()
	{
	
	}

	//更新
	void Update()
	{
		if(this.gameObject.transform.position.y > TopFade.transform.position.y)
		{
			// Alpha falls by 0.5 per unit beyond the marker: 0.5 units above TopFade gives 0.75,
			// and 2 or more units gives 0 after the clamp.
			Alpha = 1.0f - (this.gameObject.transform.position.y - TopFade.transform.position.y) / 2.0f;
			if(Alpha < 0.0f)
				Alpha = 0.0f;
		}
		else if(this.gameObject.transform.position.y < BottomFade.transform.position.y)
		{
			Alpha = 1.0f - (BottomFade.transform.position.y - this.gameObject.transform.position.y) / 2.0f;
			if(Alpha < 0.0f)
				Alpha = 0.0f;
		}
		else
		{
			Alpha = 1.0f;
		}

		// Text is hidden at zero alpha and shown again when the row comes back; colors are only
		// written while the text is visible.
		if(Alpha <= 0.0f)
		{
			if(text_object.gameObject.activeSelf == true)
			{
				text_object.gameObject.SetActive(false);
			}
		}
		else
		{
			if(text_object.gameObject.activeSelf == false)
			{
				text_object.gameObject.SetActive(true);
			}
		}

		if(text_object.gameObject.activeSelf == true)
		{
			num_text.renderer.material.color = new Color(1,1,1,Alpha);
			name_text.renderer.material.color = new Color(1,1,1,Alpha);
			score_text.renderer.material.color = new Color(1,1,1,Alpha);
		}
	}

	//ランキングをセットする
	public void SetRankData(string num, string name, string score)
	{
		num_text.text = num;
		name_text.text = name;
		score_text.text = score;
	}
}
