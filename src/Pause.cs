/*
 * Pause screen controller: StartPause shows or hides this object and sets the global time scale to
 * 0 or 1, and on Android it also switches the ad banner and icon overlay. The button handlers put
 * time back to normal before fading to another scene. The input script reads PauseFlg to toggle
 * pause and to skip input while paused.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
    // Use this for initialization

    public Fade fade;
    public bool PauseFlg;
	public SoundManager sound_manager;
	
	AndroidJavaClass unityPlayer;
    public AndroidJavaObject activity;
	
    void Start () {
        AdManager.instance.ShowAdBanner(true, false);
        UnityEngine.Time.timeScale = 1.0f;
        // The panel starts hidden, and StartPause(true) is what makes it visible.
        gameObject.SetActive(false);
        PauseFlg = false;
		
		// activity is only fetched on Android, so every call through it must stay inside the same
		// platform check.
		if (Application.platform == RuntimePlatform.Android)
        {
            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
		
    }

    // Update is called once per frame
    void Update () {
        
    }

    public void StartPause(bool flg)
    {
        //動きが止まる
        if (flg)
        {
            gameObject.SetActive(true);
            PauseFlg = true;
            // A time scale of zero halts physics and anything scaled by deltaTime until
            // StartPause(false) sets it back to 1.
            UnityEngine.Time.timeScale = 0.0f;

            if (Application.platform == RuntimePlatform.Android)
            {
                AdManager.instance.ShowAdBanner(true, true);
                new DirectTapPluginAndroid.Icon().SetIconSize(60).SetIconOrientation("'horizontal'").SetIconPosition("'top'").SetIconNumber(4).Show();
            }
        }
        //動きが元に戻る
        else
        {
            gameObject.SetActive(false);
            PauseFlg = false;
            UnityEngine.Time.timeScale = 1.0f;

            if (Application.platform == RuntimePlatform.Android)
            {
                AdManager.instance.ShowAdBanner(true, false);
                DirectTapPluginAndroid.Icon.Dismiss();
            }
        }
    }

    //ボタン処理
    void ClickRetryBt()
    {
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
        PauseFlg = false;                   //止めていたオブジェクトを動くようにする
        UnityEngine.Time.timeScale = 1.0f;  //経過時間を動くようにする
        // Time is restored before the fade, since leaving the pause this way never calls
        // StartPause(false).
        fade.StartFade("GameScene");
        
        //androidならアナリティクス送信
        if (Application.platform == RuntimePlatform.Android)
        {
            AdManager.instance.ShowAdBanner(false, true);
            activity.Call("CallGoogleAnalyticsEvent", new object[] { "アクティブ", "ボタン", "リトライ（ポーズ）", "1" });
            DirectTapPluginAndroid.Icon.Dismiss();
        }
    }
    void ClickTitleBt()
    {
		sound_manager.PlayOneShot(SoundManager.SE_PUSH);
        PauseFlg = false;                   //止めていたオブジェクトを動くようにする
        UnityEngine.Time.timeScale = 1.0f;  //経過時間を動くようにする
        fade.StartFade("Title");
        if (Application.platform == RuntimePlatform.Android)
        {
            PlayerPrefs.SetInt("StartTitle", 0);
        }
        AdManager.instance.ShowAdBanner(false, true);
        DirectTapPluginAndroid.Icon.Dismiss();
    }
    void ClickRestartBt()
    {
        sound_manager.PlayOneShot(SoundManager.SE_PUSH);
        // Resuming goes through StartPause(false), which also hides this panel and resets the
        // banner.
        StartPause(false);
        if (Application.platform == RuntimePlatform.Android)
        {
            DirectTapPluginAndroid.Icon.Dismiss();
        }
    }
}
