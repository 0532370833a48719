/*
 * Shows and fills the world ranking rows. Update shows every row while TitleBase is on the world
 * ranking panel and hides them otherwise, using the first row's state as the flag for all. While
 * no data is set on Android, it polls the activity each frame. Once GetAccessFlg is false, it
 * parses GetRankingData into the rows, and SetRankingFlg then stops further polling and
 * TitleBase's fetch requests.
 */
using UnityEngine;

//ワールドランキング
public class WorldRanking : MonoBehaviour
{
	public WorldRankData[] rank_data_list;							//ランキングを表示するオブジェクトデータ
	public TitleBase title_base = null;								//タイトルベース
	public bool SetRankingFlg = false;								//ランキングをセットしたらtrue
	private string language = string.Empty;							//言語設定

	//初期化
	void Start()
	{
		//言語設定の文字列を取得
		language = Application.systemLanguage.ToString();
	}

	//更新
	void Update()
	{
		//シーンステートがワールドランキング状態の場合
		if(title_base.SceneState == TitleBase.SCENE_WORLD_RANKING)
		{
			//非表示だったら
			if(rank_data_list[0].gameObject.activeSelf == false)
			{
				//表示にする
				for(int i = 0; i < rank_data_list.Length; i++)
				{
					rank_data_list[i].gameObject.SetActive(true);
				}
			}

			if(SetRankingFlg == false)
			{
				//Androidの場合
				if(Application.platform == RuntimePlatform.Android)
				{
					//アクセスしてなければ・・・
					if(title_base.activity.Call<bool>("GetAccessFlg") == false)
					{
						StartWorldRanking(title_base.activity.Call<string>("GetRankingData"));
					}
				}
			}
		}
		//表示され得たら・・・
		else
		{
			//非表示にする
			if(rank_data_list[0].gameObject.activeSelf == true)
			{
				//非表示にする
				for(int i = 0; i < rank_data_list.Length; i++)
				{
					rank_data_list[i].gameObject.SetActive(false);
				}
			}
		}
	}

	void StartWorldRanking(string world_rank)
	{
		//nullだったら
		if(world_rank == null)
		{
			// A null result leaves SetRankingFlg false, so Update fetches again on the next frame.
			return;
		}
		
		// Expected format: comma-separated entries, each a score and a name separated by a space;
		// entry i fills row i, and entries beyond the row count are dropped.
		string[] t_word_list = world_rank.Split(',');
		
		for(int i=0; i<t_word_list.Length; i++)
		{
			//nullだったら
			if(t_word_list[i] == null)
			{
				break;
			}
			
			if(i >= rank_data_list.Length)
			{
				break;
			}
			
			string[] t_name_score = t_word_list[i].Split(' ');
			
			//日本人だったら
			if(language == "Japanese")
			{
				rank_data_list[i].SetRankData((i+1).ToString() + "位", string.Empty + t_name_score[1],t_name_score[0] + "点");
			}
			//外国人だったら
			else
			{
				// English ranks get an ordinal suffix by index: i 0 gives 1st, i 1 gives 2nd, i 21
				// gives 22nd, and indexes not listed below get th.
				string unit = "th";
				
				if(i == 0 || i == 20 || i == 30 || i == 40 || i == 50 || i == 60 || i == 70 || i == 80 || i == 90 || i == 100 || i == 120 || i == 130 || i == 140 || i == 150 || i == 160 || i == 170 || i == 180 || i == 190)
				{
					unit = "st";
				}
				
				if(i == 1 || i == 21 || i == 31 || i == 41 || i == 51 || i == 61 || i == 71 || i == 81 || i == 91 || i == 101 || i == 121 || i == 131 || i == 141 || i == 151 || i == 161 || i == 171 || i == 181 || i == 191)
				{
					unit = "nd";
				}
				
				if(i == 2 || i == 22 || i == 32 || i == 42 || i == 52 || i == 62 || i == 72 || i == 82 || i == 92 || i == 102 || i == 122 || i == 132 || i == 142 || i == 152 || i == 162 || i == 172 || i == 182 || i == 192)
				{
					unit = "rd";
				}
				
				rank_data_list[i].SetRankData((i+1).ToString() + unit, string.Empty + t_name_score[1], t_name_score[0] + "pt");
			}
			
			//セットしたフラグをtrue
			SetRankingFlg = true;
		}
	}
}
