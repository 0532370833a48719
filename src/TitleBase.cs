/*
 * Runs the title screen: one horizontally laid-out GameScene object holds the title, ranking,
 * world ranking, help and series panels, and SceneState picks which panel FixedUpdate slides into
 * view. Button handlers change SceneState, play the push sound and store PlayerPrefs flags. Those
 * flags decide the starting panel and whether the first-play or Ex dialogs appear before a game
 * starts. Starting a game begins a fade to GameScene and sets load_flg, after which the back key
 * no longer changes panels. On Android, Start gets the current activity, which the handlers and
 * WorldRanking then call for ads, analytics, sharing and ranking data.
 */
using UnityEngine;

/// <summary>
/// タイトルベースクラス
/// </summary>
public class TitleBase : MonoBehaviour
{
	/// <summary>
	/// SceneState values; each one also indexes FadePosition, so they must stay 0 to 4 and in step
	/// with that array.
	/// </summary>
	public const int SCENE_TITLE = 0;				//タイトル
	public const int SCENE_RANKING = 1;				//ランキング
	public const int SCENE_WORLD_RANKING = 2;		//ワールドランキング
	public const int SCENE_HELP = 3;				//ヘルプ
	public const int SCENE_SERIES_APP = 4;			//シリーズアプリ

	public Fade		fade;							//フェード
	public GameObject	GameScene = null;			//ゲームシーン
	public GameObject	TitleScene = null;			//タイトルのシーン
	public GameObject	RankingScene = null;		//ランキングのシーン
	public int		SceneState = SCENE_TITLE;		//シーン状態
	private bool	SceneChangeFlg = false;			//シーンを変更する場合true
	private AndroidJavaClass	unityPlayer = null;	//Androidクラス
	/// <summary>
	/// Set only in Start on Android, so every use is behind a platform check; WorldRanking reads it
	/// to poll for ranking data.
	/// </summary>
	public AndroidJavaObject	activity = null;	//アクティブ
	public WorldRanking world_ranking;				//ワールドランキング
	public SoundManager sound_manager = null;		//サウンドマネージャー
	/// <summary>
	/// Working copy of GameScene's local position; FixedUpdate moves its x and writes it back each
	/// step.
	/// </summary>
	private Vector3		GameScenePosition = Vector3.zero;	//ゲームシーンの位置;
	public GameObject FirstDialog = null;			//AndroidOnly
	public GameObject ExDialog = null;				//AndroidOnly
	/// <summary>
	/// Target x of GameScene per SceneState: title 0, ranking -113.6, world ranking -227.2, help
	/// 113.6, series app 227.2; each is a whole multiple of the 14.2 step used in FixedUpdate.
	/// </summary>
	private float[] FadePosition = {0.0f, -113.6f, -227.2f, 113.6f, 227.2f};		//フェードポジション
	/// <summary>
	/// Set once a fade to GameScene starts; from then on FixedUpdate ignores the back key.
	/// </summary>
	private bool load_flg = false;					//シーンを遷移する場合true
	public  GameObject WhiteModeBt = null;			//ホワイトモードオブジェクト
	public tk2dSprite PlayerSelect = null;			//選択したプレイヤー

	public string LobiName;

	//初期化
	void Start()
	{
		GameScenePosition = GameScene.transform.localPosition;
		// A stored StartTitle of 1 opens on the ranking panel, and the position is set directly so
		// the panel doesn't slide in.
		if(PlayerPrefs.GetInt("StartTitle",0) == 1)
		{
			SceneState = SCENE_RANKING;
			GameScenePosition.x = FadePosition[SceneState];
		}
		
		FirstDialog.SetActive(false);
		ExDialog.SetActive(false);

		// The white mode button stays hidden until WhiteModePop is stored as nonzero.
		if(PlayerPrefs.GetInt("WhiteModePop",0) == 0)
		{
			WhiteModeBt.SetActive(false);
		}

		// Shows the character that matches the current mode flags; ClickPlayer cycles through the
		// same three cases, sprites and scales.
		if(Define.DEFINE_DROID_MODE_FLG == true)
		{
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("droid_dash1");
			PlayerSelect.transform.localScale = Vector3.one;
		}
		else if(Define.DEFINE_KESERAN_MODE_FLG == true)
		{
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("keseran_dash");
			PlayerSelect.transform.localScale = Vector3.one * 0.4f;
		}
		else
		{
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("player_dash1");
			PlayerSelect.transform.localScale = Vector3.one;
		}

		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			// Attaches this thread to the JVM before any Java class or object is created through
			// JNI.
			AndroidJNI.AttachCurrentThread();
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

			AdManager.instance.ShowAdInterstitial();
			AdManager.instance.ShowAdBanner (true, true);

			//tapjoy
			TapjoyPlugin.EnableLogging(true);
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");

			DirectTapPluginAndroid.Starter starter = new DirectTapPluginAndroid.Starter("YOUR_DIRECTTAP_APP_ID");
			starter.Start();

			DirectTapPluginAndroid.Icon icon = new DirectTapPluginAndroid.Icon();
			icon.SetIconSize(50).SetIconOrientation("'horizontal'").SetIconPosition("'bottom-right'").SetIconNumber(2).Show();

			activity.Call("InitAccess");

			#region Lobi

			//ユーザー名を取得
			LobiName = PlayerPrefs.GetString("SaveName", string.Empty);
			// An empty stored SaveName falls back to a default user name before it is passed on as
			// the account base name.
			if(LobiName == string.Empty)
			{
				LobiName = "ユーザー";
			}

			NakamapUnity.NakamapSetClientId("YOUR_LOBI_CLIENT_ID");
			NakamapUnity.NakamapSetAccountBaseName(LobiName);

			if(NakamapUnity.NakamapIsReady())
			{
				// Observers are registered by this object's name with callback method names as
				// strings; the unread observer is registered only when the service reports ready.
				NakamapUnity.NakamapRegisterUnreadObserver( this.name, "NakamapRegisterUnreadObserverCallback", false );
			}
			NakamapUnity.NakamapRegisterChatViewCloseObserver(this.name, "NakamapRegisterChatViewCloseObserverCallback");
			
			NakamapUnity.NakamapRegisterJumpObserver(this.name, "NakamapRegisterJumpObserverCallback");
			NakamapUnity.NakamapGetJumpObserverMessage();

			#endregion
		}
	}

	//なぞの処理
	void OnApplicationPause(bool pause)
	{
		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			if(!pause)
			{
			}
		}
	}

	//物理演算
	void FixedUpdate()
	{
		//Androidでの挙動
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Back key: ignored while a game is loading; on the title panel it clears StartTitle
			// and calls the activity's CallExchanger, on any other panel it returns to the title.
			if(load_flg == false)
			{
				if(SceneState == SCENE_TITLE)
				{
					PlayerPrefs.SetInt("StartTitle",0);

					//Androidの場合
					if(Application.platform == RuntimePlatform.Android)
					{
						activity.Call("CallExchanger");
					}
				}
				else
				{
					SceneState = SCENE_TITLE;
					PlayerPrefs.SetInt("StartTitle",0);
				}
			}
		}

		//フェードの位置によって動かす
		if(GameScenePosition.x < FadePosition[SceneState] - 0.1f)
		{
			GameScenePosition.x += 14.2f;
		}
		else if(GameScenePosition.x > FadePosition[SceneState] + 0.1f)
		{
			GameScenePosition.x -= 14.2f;
		}

		GameScene.transform.localPosition = GameScenePosition;
	}

	private void ClickGoGameScene()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		Define.GAME_MODE = Define.DEFINE_NORMAL_MODE;

		// Until FirstPlay is stored as 1, the first-play dialog is shown instead of starting;
		// ClickFirstOk or ClickFirstCancel stores it, so the next press starts the game.
		if(PlayerPrefs.GetInt("FirstPlay",0) == 0)
		{
			FirstDialog.SetActive(true);
		}
		else
		{
			fade.StartFade("GameScene");
			load_flg = true;

			//Androidの場合
			if(Application.platform == RuntimePlatform.Android)
			{
				//広告を閉じる
				AdManager.instance.ShowAdBanner (false, true);
				DirectTapPluginAndroid.Icon.Dismiss();
			}
		}
	}

	private void ClickGoGameSceneEasy()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// Same flow as ClickGoGameScene, only with easy mode selected.
		Define.GAME_MODE = Define.DEFINE_EASY_MODE;

		if(PlayerPrefs.GetInt("FirstPlay",0) == 0)
		{
			FirstDialog.SetActive(true);
		}
		else
		{
			fade.StartFade("GameScene");
			load_flg = true;
			
			//Androidの場合
			if(Application.platform == RuntimePlatform.Android)
			{
				//広告を閉じる
				AdManager.instance.ShowAdBanner (false, true);
				DirectTapPluginAndroid.Icon.Dismiss();
			}
		}
	}

	private void ClickGoGameSceneEx()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		Define.GAME_MODE = Define.DEFINE_EX_MODE;

		if(PlayerPrefs.GetInt("FirstPlay",0) == 0)
		{
			FirstDialog.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("ExPlay",0) == 0)
		{
			ExDialog.SetActive(true);
		}
		else
		{
			fade.StartFade("GameScene");
			load_flg = true;

			//Androidの場合
			if(Application.platform == RuntimePlatform.Android)
			{
				//広告を閉じる
				AdManager.instance.ShowAdBanner (false, true);
				DirectTapPluginAndroid.Icon.Dismiss();
			}
		}
	}

	private void ClickGoGameSceneWhite()
	{
		// Leaves Define.GAME_MODE as it was and otherwise follows the same first-play check and
		// fade.
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);

		if(PlayerPrefs.GetInt("FirstPlay",0) == 0)
		{
			FirstDialog.SetActive(true);
		}
		else
		{
			fade.StartFade("GameScene");
			load_flg = true;

			//Androidの場合
			if(Application.platform == RuntimePlatform.Android)
			{
				//広告を閉じる
				AdManager.instance.ShowAdBanner (false, true);
				DirectTapPluginAndroid.Icon.Dismiss();
			}
		}
	}

	private void ClickGoTitleScene()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_TITLE;
		// Clearing StartTitle makes the next Start open on the title panel.
		PlayerPrefs.SetInt("StartTitle",0);
	}

	private void ClickGoHelpScene()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_HELP;
		PlayerPrefs.SetInt("StartTitle",0);

		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			activity.Call("CallGoogleAnalyticsEvent","アクティブ","ボタン","ヘルプ","1");
		}
	}

	private void ClickGoRankingScene()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_RANKING;
	}

	private void ClickGoWorldRankingScene()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_WORLD_RANKING;

		//ランキングをセットしてなければ
		if(world_ranking.SetRankingFlg == false)
		{
			//Androidの場合
			if(Application.platform == RuntimePlatform.Android)
			{
				activity.Call("CallStartRanking",220);
			}
		}

		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			activity.Call("CallGoogleAnalyticsEvent","アクティブ","ボタン","ワールドランキング","1");
		}
	}

	private void ClickShare()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			activity.Call("CallSocialIntent");
		}
	}

	private void ClickFirstOk()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		// Accepting the first-play dialog sends the player to the help panel instead of starting
		// the game, and stores FirstPlay so the dialog doesn't return.
		SceneState = SCENE_HELP;
		PlayerPrefs.SetInt("StartTitle",0);
		FirstDialog.SetActive(false);
		PlayerPrefs.SetInt("FirstPlay",1);
	}

	private void ClickFirstCancel()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		FirstDialog.SetActive(false);
		PlayerPrefs.SetInt("FirstPlay",1);
	}

	private void ClickExOk()
	{
		// Starts the Ex game directly, bypassing ClickGoGameSceneEx's checks, and stores ExPlay so
		// later Ex presses go straight to the fade.
		fade.StartFade("GameScene");
		load_flg = true;
		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			AdManager.instance.ShowAdBanner (false, true);
			DirectTapPluginAndroid.Icon.Dismiss();
		}
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		PlayerPrefs.SetInt("StartTitle",0);
		ExDialog.SetActive(false);
		PlayerPrefs.SetInt("ExPlay",1);
	}

	private void ClickExCancel()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		ExDialog.SetActive(false);
		PlayerPrefs.SetInt("ExPlay",1);
	}

	private void ClickGameFeat()
	{
		//Androidの場合
		if(Application.platform == RuntimePlatform.Android)
		{
			// Looks up the current activity afresh rather than using the activity field.
			AndroidJavaClass appControllerClass = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
			AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject _activity = up.GetStatic<AndroidJavaObject>("currentActivity"); 
			appControllerClass.CallStatic("show",_activity);
		}
	}

	private void ClickPlayer()
	{
		// Cycles the character droid to keseran to normal and back to droid by rewriting both
		// Define flags; the keseran sprite is drawn at 0.4 scale, the others at full scale.
		if(Define.DEFINE_DROID_MODE_FLG == true)
		{
			Define.DEFINE_DROID_MODE_FLG = false;

			Define.DEFINE_KESERAN_MODE_FLG = true;
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("keseran_dash");
			PlayerSelect.transform.localScale = Vector3.one * 0.4f;
		}
		else if(Define.DEFINE_KESERAN_MODE_FLG == true)
		{
			Define.DEFINE_DROID_MODE_FLG = false;
			Define.DEFINE_KESERAN_MODE_FLG = false;
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("player_dash1");
			PlayerSelect.transform.localScale = Vector3.one;
		}
		else
		{
			Define.DEFINE_DROID_MODE_FLG = true;
			Define.DEFINE_KESERAN_MODE_FLG = false;
			PlayerSelect.spriteId = PlayerSelect.GetSpriteIdByName("droid_dash1");
			PlayerSelect.transform.localScale = Vector3.one;
		}
	}

	//lobi
	private void ClickLobiChat()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			NakamapUnity.NakamapChatView();
		}
	}

	//lobi
	private void ClickLobiRanking()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			NakamapUnity.NakamapOpenRankingEntries("ChalkDash");
		}
	}
	
	private void ClickSeriesApp()
	{
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
		SceneState = SCENE_SERIES_APP;
	}

	private void ClickIconCannon()
	{
		Application.OpenURL("market://details?id=jp.co.dravito.lormerio.chalk_cannon");
	}

	private void ClickIconJump()
	{
		Application.OpenURL("market://details?id=jp.co.dravito.lormerio.chalk_jump");
	}

	private void ClickIconChameleon()
	{
		Application.OpenURL("market://details?id=jp.co.dravito.lormerio.berobero_chameleon");
	}
}
