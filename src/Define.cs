/*
 * Game-wide constants plus a few mutable static fields. Every member is static or const, so
 * nothing here needs an instance. Fade reads UnityProFlg to choose between an asynchronous scene
 * load and a blocking one. WhiteModeTextColor reads DEFINE_WHITE_MODE_FLG once in Start to pick a
 * text colour. The static fields keep their values across scene loads for the rest of the run.
 */
using UnityEngine;

/********************************************
*
* 定数が集まっている場所
* 
* *****************************************/

public class Define : MonoBehaviour
{	

	// UnityProか否か（trueだとプロ用）
    public static bool UnityProFlg = true;


	/** ゲームモード **/
	public  static int GAME_MODE;
	/// <summary>
	/// GAME_MODE is a plain static int that is meant to hold one of these three values, but nothing
	/// here enforces that.
	/// </summary>
	public const int DEFINE_NORMAL_MODE		= 0;
	public const int DEFINE_EX_MODE			= 1;
	public const int DEFINE_EASY_MODE		= 2;
	
	/** サウンドのON／OFF **/
	public const int SOUND_ON 				= 0;
	/// <summary>
	/// SOUND_ON is 0, so an int that was never set compares equal to SOUND_ON.
	/// </summary>
	public const int SOUND_OFF 				= 1;

	/** サウンド設定を記録しておくデータ名 **/
	public const string DEFINE_SOUND_SETTINGS = "SoundSettings";
	
	/** GoogleAdMobの識別コード **/
	public const string PUBLISHER_ID_ANDROID = "YOUR_ADMOB_PUBLISHER_ID";  //アンドロイド
    
    /**　スタートタイトルの見た直したか否か（タップしたかどうか） **/
    public const string DEFINE_START_TITLE = "StartTitle";
    
    /** タグ **/
    public const string DEFINE_TAG_LINE = "Line";			// レール
	/// <summary>
	/// Unity matches tag names as exact, case-sensitive strings, so each value must spell the tag
	/// exactly as it is set on the objects. Renaming a constant is harmless, but editing its text
	/// changes what it matches.
	/// </summary>
	public const string DEFINE_TAG_GOAL = "Goal";			// ゴール
	public const string DEFINE_TAG_BLOCK = "Block";
	public const string DEFINE_TAG_STAR = "Star";			// 星
	public const string DEFINE_TAG_SPEED_UP = "SpeedUp";	// 加速アイテム
	public const string DEFINE_TAG_BREAK_POINT = "BreakPoint";
	public const string DEFINE_TAG_NEEDLE = "Needle";		// トゲ
	public const string DEFINE_TAG_CANNON = "Cannon";		// バクハツ
	public const string DEFINE_TAG_JUMP_BOX = "JumpBox";
	public const string DEFINE_TAG_CHALK = "Chalk";			// 魔法
	public const string DEFINE_TAG_MAGNET = "Magnet";		// 磁石
	public const string DEFINE_TAG_BIGSTAR = "BigStar";		// ビッグ
	// マグペット操作型
	public const string DEFINE_TAG_PLAYER = "Player";
	public const string DEFINE_TAG_PLAYER_MAGNET_AREA = "PlayerMagnetArea";
	
	/** ハイスコア **/
	public const string DEFINE_RANKING_SCORE_1 = "RankingScore1";  
	/// <summary>
	/// There are five score names, one per rank, with suffixes 1 to 5. The date names below pair
	/// with them by the same suffix.
	/// </summary>
	public const string DEFINE_RANKING_SCORE_2 = "RankingScore2";
	public const string DEFINE_RANKING_SCORE_3 = "RankingScore3";  
	public const string DEFINE_RANKING_SCORE_4 = "RankingScore4";
	public const string DEFINE_RANKING_SCORE_5 = "RankingScore5";

	public const string DEFINE_RANKING_DATE_1 = "RankingDate1";
	public const string DEFINE_RANKING_DATE_2 = "RankingDate2";
	public const string DEFINE_RANKING_DATE_3 = "RankingDate3";
	public const string DEFINE_RANKING_DATE_4 = "RankingDate4";
	public const string DEFINE_RANKING_DATE_5 = "RankingDate5";

	public const string DEFINE_MAX_SPEED = "MaxSpeed";


	/** プレイ回数 **/
	public const string DEFINE_PLAY_COUNT = "PlayCount";
	
	/** サーバーの人数 */
	public const int DEFINE_SERVER_KIND = 220;
	
	public const string DEFINE_SAVE_NAME = "SaveName"; //セーブ名
	
	// 最長記録
	public const string DEFINE_LONGEST_RECORD = "LongestRecord";
	
	/** 言語テスト用 **/
	public const bool LANGUAGE_TEST_FLG = false;
	public const string LANGUAGE_TEST = "English"; //英語の場合は"English"にすることで、英語表記になる
	
	/** 初めてゲームをプレイした否か（キーがない場合にプレイしたとみなす） **/
	public const string DEFINE_FIRST_PLAY = "FirstPlay";
	
	/** EXモードをプレイした否か **/
	public const string DEFINE_EX_PLAY = "ExPlay";
	
	/** 真っ白モードポップアップ **/
	public const string DEFINE_WHITE_MODE_POP = "WhiteModePop";
	/// <summary>
	/// This is the score value of 10000 that pairs with the popup name above.
	/// </summary>
	public const int DEFINE_WHITE_MODE_POP_SCORE = 10000;
	// 隠しモード
	public static bool DEFINE_WHITE_MODE_FLG;
	/// <summary>
	/// The hidden-mode flags are static bools that start as false and keep whatever value is set
	/// for the rest of the run.
	/// </summary>
	public static bool DEFINE_DROID_MODE_FLG;
	public static bool DEFINE_KESERAN_MODE_FLG;

	/** ADLIB広告用の識別コード **/
	public const string DEFINE_AD_ID = "YOUR_ADLIB_AD_ID"; //AD(adlib ad android)

	/** Direct.media広告用の識別コード **/
	public const string DEFINE_DIRECT_ID = "YOUR_DIRECT_MEDIA_ID";
	public const string ZUCKS_PROGRAM_ID = "YOUR_ZUCKS_PROGRAM_ID";
	public const string ZUCKS_SECURITY_KEY = "YOUR_ZUCKS_SECURITY_KEY";
}
