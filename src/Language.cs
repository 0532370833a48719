/*
 * In Start, sets the attached TextMesh once: to the Japanese string when the system language is
 * Japanese, otherwise to the English string.
 */
using UnityEngine;

/**
* 端末言語により、表記を変更する用クラス
**/

public class Language : MonoBehaviour {
	
	public string Japanese = string.Empty; //日本語
	public string English = string.Empty; //英語
	private TextMesh text_mesh;

	void Start () {
		text_mesh = gameObject.GetComponent<TextMesh>();
		string device_lang = Application.systemLanguage.ToString();
		if(device_lang == "Japanese") {
			text_mesh.text = Japanese;
		} else {
			text_mesh.text = English;
		}
	}

}
