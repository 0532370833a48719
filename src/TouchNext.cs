/*
 * Animates a waiting label: Start picks the Japanese or English text by system language, and
 * FixedUpdate appends zero to three dots, moving to the next dot count every 21 fixed steps.
 */
using UnityEngine;

/// <summary>
/// 文字の後ろの点を増減させるクラス
/// </summary>
public class TouchNext : MonoBehaviour
{
	private int Index;
	public string Japanese = string.Empty;					//日本語
	public string English = string.Empty;					//英語
	private string text_string = string.Empty;				//文字列
    public TextMesh text_mesh = null;						//テキストメッシュ
	private int count = 0;									//カウント

	//初期化
	void Start ()
	{
		string language = Application.systemLanguage.ToString();
		if(language == "Japanese")
		{
			text_string = Japanese;
		}
		else
		{
			text_string = English;
		}
	}

	//物理演算
	void FixedUpdate ()
	{
		++count;
		if(count > 20)
		{
			count = 0;
			++Index;
			// After three dots the cycle returns to the plain text.
			if(Index > 3)
			{
				Index = 0;
			}
		}

		if(Index == 0)
		{
			text_mesh.text = text_string + string.Empty;
		}
		else if(Index == 1)
		{
			text_mesh.text = text_string + ".";
		}
		else if(Index == 2)
		{
			text_mesh.text = text_string + "..";
		}
		else if(Index == 3)
		{
			text_mesh.text = text_string + "...";
		}
	}
}
