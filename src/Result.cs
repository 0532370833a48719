/*
 * Shows the figures at the end of a run, keeps a five-place high-score table and the top speed in
 * PlayerPrefs, and offers a retry or a return to the title. The object hides itself in Start;
 * StartResult shows it, writes the texts and saves. The button handlers are reached by message
 * name; each plays the push sound and fades to a scene.
 */
using UnityEngine;

/// <summary>
/// リザルト画面（GameOverMessageから呼ばれるまで非表示）
/// </summary>
public class Result : MonoBehaviour
{
	public Score score;
	public Player player;
	public TextMesh score_text;
	public TextMesh distance_text;
	public TextMesh speed_text;
	public Fade fade;
	public SoundManager sound_manager;

	// ハイスコアは上から順（LocalRankingも読む）
	public static readonly string[] RankingScoreKey = {Define.DEFINE_RANKING_SCORE_1, Define.DEFINE_RANKING_SCORE_2, Define.DEFINE_RANKING_SCORE_3, Define.DEFINE_RANKING_SCORE_4, Define.DEFINE_RANKING_SCORE_5};
	public static readonly string[] RankingDateKey = {Define.DEFINE_RANKING_DATE_1, Define.DEFINE_RANKING_DATE_2, Define.DEFINE_RANKING_DATE_3, Define.DEFINE_RANKING_DATE_4, Define.DEFINE_RANKING_DATE_5};

	void Start()
	{
		this.gameObject.SetActive(false);
	}

	public void StartResult()
	{
		this.gameObject.SetActive(true);

		int result_score = this.score.score;
		if(Application.systemLanguage.ToString() == "Japanese")
		{
			this.score_text.text = result_score + "点";
		}
		else
		{
			this.score_text.text = result_score + "pt";
		}
		this.distance_text.text = (int)this.player.Distance + "m";
		this.speed_text.text = this.player.max_speed + "km/h";

		this.SaveRanking(result_score);
		// The stored top speed only ever rises; a slower run leaves it as it is.
		if(PlayerPrefs.GetInt(Define.DEFINE_MAX_SPEED, 0) < this.player.max_speed)
		{
			PlayerPrefs.SetInt(Define.DEFINE_MAX_SPEED, this.player.max_speed);
		}

		// 真っ白モードのポップアップを解放
		if(result_score >= Define.DEFINE_WHITE_MODE_POP_SCORE)
		{
			PlayerPrefs.SetInt(Define.DEFINE_WHITE_MODE_POP, 1);
		}
	}

	// 上位5件に入れば差し込み、下を一つずつずらす
	private void SaveRanking(int result_score)
	{
		// Example: with stored scores 90, 70, 50, 30, 10 and a result of 60, the first place where
		// 60 beats the stored score is i 2; j runs from 4 down to 3, moving 30 into place 4 and 50
		// into place 3, and 60 goes into place 2, giving 90, 70, 60, 50, 30. The test is strict,
		// so a score equal to a stored one goes below it, and a score that does not beat the fifth
		// is not saved.
		for(int i = 0; i < RankingScoreKey.Length; i++)
		{
			if(result_score > PlayerPrefs.GetInt(RankingScoreKey[i], 0))
			{
				for(int j = RankingScoreKey.Length - 1; j > i; j--)
				{
					PlayerPrefs.SetInt(RankingScoreKey[j], PlayerPrefs.GetInt(RankingScoreKey[j - 1], 0));
					PlayerPrefs.SetString(RankingDateKey[j], PlayerPrefs.GetString(RankingDateKey[j - 1], string.Empty));
				}
				PlayerPrefs.SetInt(RankingScoreKey[i], result_score);
				PlayerPrefs.SetString(RankingDateKey[i], System.DateTime.Now.ToString("yyyy/MM/dd"));
				return;
			}
		}
	}

	//ボタン処理
	void ClickRetryBt()
	{
		this.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		this.fade.StartFade("GameScene");
	}

	void ClickTitleBt()
	{
		this.sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// タイトルをランキングから始める
		PlayerPrefs.SetInt(Define.DEFINE_START_TITLE, 1);
		this.fade.StartFade("Title");
	}
}
