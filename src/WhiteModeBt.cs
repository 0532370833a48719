/*
 * Toggle for whiteboard mode: Start picks Japanese or English labels by system language and shows
 * On or Off from Define.DEFINE_WHITE_MODE_FLG. It also keeps the object hidden until WhiteModePop
 * is stored as nonzero. ClickWhiteMode flips that global flag and updates the label to match.
 */
using UnityEngine;

public class WhiteModeBt : MonoBehaviour
{
	private string language = string.Empty;
	private string string_text_sound = string.Empty;
	private string string_text_on = string.Empty;
	private string string_text_off = string.Empty;
	public TextMesh text_sound = null;
	public TextMesh text_on_off = null;
	public SoundManager sound_manager = null;

	//初期化
	void Start()
	{
		language = Application.systemLanguage.ToString();
		
		if(language == "Japanese")
		{
			string_text_sound = "ホワイトボードモード：";
			string_text_on = "オン";
			string_text_off = "オフ";
		}
		else
		{
			string_text_sound = "Whiteboard mode:";
			string_text_on = "On";
			string_text_off = "Off";
		}
		
		text_sound.text = string_text_sound;
		if(Define.DEFINE_WHITE_MODE_FLG == true)
		{
			text_on_off.text = string_text_on;
		}
		else
		{
			text_on_off.text = string_text_off;
		}

		//まだ見つけてなければ非表示
		if(PlayerPrefs.GetInt("WhiteModePop",0) == 0)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	private void ClickWhiteMode()
	{
		// The flag lives on Define, not on this object, so other code that reads it sees the
		// toggle.
		if(Define.DEFINE_WHITE_MODE_FLG == true)
		{
			Define.DEFINE_WHITE_MODE_FLG = false;
			text_on_off.text = string_text_off;
		}
		else
		{
			Define.DEFINE_WHITE_MODE_FLG = true;
			text_on_off.text = string_text_on;
		}
	}
}
