/*
 * A full-screen overlay that fades out when the scene starts. After StartFade is called, it fades
 * to opaque and then loads the named scene. Each frame, Update moves Alpha by 0.1 toward 0 or 1
 * and applies it to both the sprite and the percentage text. On the Pro path it starts an
 * asynchronous load with activation held back, shows the progress, and releases activation once
 * progress reaches 0.9.
 */
using UnityEngine;

public class Fade : MonoBehaviour {
	
	private const int STATE_FADE_OPEN 			= 0;
	private const int STATE_FADE_BLACK 			= 1;
	
	private tk2dSprite FadeSprite;
	private int State;
	
	private bool ChangeSceneFlg;
	private float Alpha = 1.0f;
	private string SceneName = "Title";
	private AsyncOperation AO;
	public TextMesh per_text;
	public GameObject load_effect;
	private string load_text;

	// Use this for initialization
	void Start () {
		FadeSprite = gameObject.GetComponent<tk2dSprite>();
		load_effect.SetActive(false);
		string device_lang = Application.systemLanguage.ToString();
		if(device_lang == "Japanese") {
			load_text = "ロード中";
		} else {
			load_text = "Loading";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(State == STATE_FADE_OPEN) {
			if(Alpha > 0f) {
				Alpha -= 0.1f;
			} else {
				Alpha = 0.0f;
				if(this.gameObject.activeSelf) {
					// Deactivating the object stops Update, so the overlay stays hidden until
					// StartFade turns it back on.
					this.gameObject.SetActive(false);
				}
			}
		}
		if(State == STATE_FADE_BLACK) {
			if(Alpha < 1.0f) {
				Alpha += 0.1f;
			} else {
				Alpha = 1.0f;
				if(ChangeSceneFlg == false) {
					if(Define.UnityProFlg) {
						AO = Application.LoadLevelAsync(SceneName);
						AO.priority = 0;
						AO.allowSceneActivation = false; //AOのisDoneがtrueになるまで、特定シーンに入らない
					} else {
						Application.LoadLevel(SceneName);	
					}
					// The flag is set in the same frame as the load starts, so the load is started
					// only once.
					ChangeSceneFlg = true;
					load_effect.SetActive(true);
				} else {
					if(AO != null && !AO.isDone) {
						// While activation is held, progress stops at 0.9, so 11 is added and the
						// result is capped at 100 to let the text reach 100%. For example, 0.9
						// gives 90 + 11 = 101, which is capped to 100.
						float per = AO.progress * 100f + 11f;
						if(per > 100) per = 100;
						per_text.text = load_text + "..." + (int)per + "%";
					}
					if(AO.progress >= 0.9f) { //ロードが終わった
						per_text.text = load_text + "..." + 100 + "%";
						AO.allowSceneActivation = true; //次のシーンにアニメーションさせることで、シーン遷移する
					}
				}
			}
		}
		if(load_effect != null && load_effect.activeSelf) {
			load_effect.transform.Rotate(0, 0, 5);
		}
		FadeSprite.color = new Color(1.0f, 1.0f, 1.0f, Alpha);
		per_text.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, Alpha);
	}
	
	public void StartFade(string scene_name) {
		this.gameObject.SetActive(true);
		State = STATE_FADE_BLACK;
		SceneName = scene_name;
	}
	
}
