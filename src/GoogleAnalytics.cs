/*
 * Holds only string constants, grouped as categories, actions and labels for analytics events. The
 * values are Japanese text, and they are sent exactly as written.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	/* カテゴリ定数 */
	public const string CATEGORY_APP = "アプリ";
	public const string CATEGORY_EVENT = "アクティブ";
	
	/* アクション定数 */
	public const string ACTION_BEHAVIOR = "動作";
	public const string ACITON_BUTTON = "ボタン";
	public const string ACITON_SCORE = "スコア";
	
	/* ラベル定数 */
	public const string LABEL_START_UP = "起動";
	public const string LABEL_RETRY_PAUSE = "リトライ（ポーズ）";
	public const string LABEL_RETRY_GAMEOVER = "リトライ（ゲームオーバー）";
	public const string LABEL_WORLD_RANKING = "ワールドランキング";
	public const string LABEL_HELP = "ヘルプ";
	public const string LABEL_MAIN_GAME = "メインゲーム";
	
}
