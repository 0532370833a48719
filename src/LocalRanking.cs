/*
 * Fills the ranking panel once, at Start, from PlayerPrefs: one score-and-date row per place from
 * Result's keys, then the stored top speed, worded in Japanese or English.
 */
using UnityEngine;

//ランキング（Resultが保存したハイスコアと最高速度）
public class LocalRanking : MonoBehaviour
{
	public TextMesh[] rank_text;				//順位ごとのテキスト（上から）
	public TextMesh max_speed_text;				//最高速度
	/// <summary>
	/// Five suffixes, one per row; a rank_text longer than five would overrun both this array and
	/// Result's key arrays.
	/// </summary>
	private string[] RankUnit = {"st", "nd", "rd", "th", "th"};

	//初期化
	void Start()
	{
		string language = Application.systemLanguage.ToString();
		for(int i = 0; i < this.rank_text.Length; i++)
		{
			int rank_score = PlayerPrefs.GetInt(Result.RankingScoreKey[i], 0);
			string date = PlayerPrefs.GetString(Result.RankingDateKey[i], string.Empty);
			if(language == "Japanese")
			{
				this.rank_text[i].text = (i+1).ToString() + "位 " + rank_score + "点 " + date;
			}
			else
			{
				this.rank_text[i].text = (i+1).ToString() + this.RankUnit[i] + " " + rank_score + "pt " + date;
			}
		}
		this.max_speed_text.text = PlayerPrefs.GetInt(Define.DEFINE_MAX_SPEED, 0) + "km/h";
	}
}
