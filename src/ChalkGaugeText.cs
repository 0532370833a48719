/*
 * Sets this object's TextMesh once at start to one of four inspector strings, chosen by whether
 * the system language is Japanese and whether white mode is on.
 */
using UnityEngine;

public class ChalkGaugeText : MonoBehaviour {


	// TextMeshComponent
	private TextMesh text_mesh;

	public string Japanese = string.Empty;
	public string English = string.Empty;
	public string JapaneseWhite = string.Empty;
	public string EnglishWhite = string.Empty;

	void Start () 
	{
		this.text_mesh = this.gameObject.GetComponent<TextMesh> ();

		// 文字表示
		string system_language = Application.systemLanguage.ToString ();

		// Every system language other than Japanese uses the English strings.
		if (system_language == "Japanese") {
			if (Define.DEFINE_WHITE_MODE_FLG) {
				this.text_mesh.text = JapaneseWhite;
			} else {
				this.text_mesh.text = Japanese;
			}
		} else {
			if (Define.DEFINE_WHITE_MODE_FLG) {
				this.text_mesh.text = EnglishWhite;
			} else {
				this.text_mesh.text = English;
			}
		}
	}

}
