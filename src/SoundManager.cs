/*
 * Plays one-shot sound effects by index through the AudioSource on the same object, unless the
 * stored sound setting is off.
 */
using UnityEngine;

/// <summary>
/// 効果音を鳴らすクラス（サウンド設定がオフなら鳴らさない）
/// </summary>
public class SoundManager : MonoBehaviour
{
	public const int SE_PUSH = 0;			// ボタン
	public const int SE_START_COUNT = 1;	// スタートカウント
	public const int SE_LINE = 2;			// 線
	public const int SE_STAR = 3;			// 星
	public const int SE_STAR_BIG = 4;		// ビッグ星
	public const int SE_CHALK = 5;			// チョーク
	public const int SE_MAGNET = 6;			// 磁石
	public const int SE_SPEEDUP = 7;		// 加速
	public const int SE_CANNON_RIDE = 8;	// 大砲に乗る
	public const int SE_CANNON_SHOT = 9;	// 大砲発射
	public const int SE_GAMEOVER = 10;		// ゲームオーバー

	public AudioClip[] se_list;				// SE_の順の効果音
	private AudioSource audio_source;

	void Awake()
	{
		this.audio_source = this.GetComponent<AudioSource>();
	}

	public void PlayOneShot(int se)
	{
		// With no stored setting the default SOUND_ON is used, so sounds play until the player
		// turns them off.
		if(PlayerPrefs.GetInt(Define.DEFINE_SOUND_SETTINGS, Define.SOUND_ON) == Define.SOUND_OFF)
		{
			return;
		}
		// se must be a valid index into se_list, which the scene builder fills in SE_ order.
		this.audio_source.PlayOneShot(this.se_list[se]);
	}
}
