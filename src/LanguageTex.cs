/*
 * In Start, picks the attached sprite's frame once by name: the Japanese sprite name when the
 * system language is Japanese, otherwise the English one.
 */
using UnityEngine;

/**
* 端末言語により、表記を変更する用クラス
**/

public class LanguageTex : MonoBehaviour {
	
	public string Japanese = string.Empty; //日本語
	public string English = string.Empty; //英語
	private tk2dSprite sprite;

	void Start () {
		sprite = gameObject.GetComponent<tk2dSprite>();
		string device_lang = Application.systemLanguage.ToString();
		if(device_lang == "Japanese") {
			sprite.spriteId = sprite.GetSpriteIdByName(Japanese);
		} else {
			sprite.spriteId = sprite.GetSpriteIdByName(English);
		}
	}
}
