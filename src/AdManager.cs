/*
 * Keeps one ad controller alive across scene loads: the first instance claims the static slot and
 * later copies destroy themselves. Init registers two inline banner spots and one full-screen spot
 * with the ad plugin, starts them, and adds this object as an observer by name. It then creates
 * the top-center and top-right banners and hides both. The public methods run Init first if it has
 * not run, then switch banners or show the full-screen ad.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {

	// すべての広告ロジックの集約インスタンス
	private static AdManager instance_ = null;
	public static AdManager instance {
		get {
			return instance_;
		}
	}

	/// <summary>
	/// Handles returned by show in Init, used by setVisibility to switch each banner.
	/// </summary>
	int adCenterViewId = 0;
	int adRightViewId = 0;
	bool		InitFlg	= false;

	string publisherID		= "YOUR_PUBLISHER_ID";
	string mediaID			= "YOUR_MEDIA_ID";
	string spotCenterID		= "YOUR_SPOT_CENTER_ID";
	string spotRightID		= "YOUR_SPOT_RIGHT_ID";
	string interstitialID	= "YOUR_INTERSTITIAL_SPOT_ID";

	void Awake() {
		if (null == instance) {
			instance_ = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
			return;
		}

		// Only the surviving instance gets here, because duplicates return after Destroy.
		Init ();
	}

	void Start () {
	
	}

	private void Init() {
		// Set before anything else so that ShowAdBanner(false) at the end of Init does not call
		// Init again.
		InitFlg = true;
		//AdBanner
		IMobileSdkAdsUnityPlugin.registerInline(publisherID, mediaID, spotCenterID);
		IMobileSdkAdsUnityPlugin.registerInline(publisherID, mediaID, spotRightID);
		IMobileSdkAdsUnityPlugin.registerFullScreen(publisherID, mediaID, interstitialID); 
		IMobileSdkAdsUnityPlugin.start(spotCenterID);
		IMobileSdkAdsUnityPlugin.start(spotRightID);
		IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);
		IMobileSdkAdsUnityPlugin.start(interstitialID);
		adCenterViewId = IMobileSdkAdsUnityPlugin.show (spotCenterID, IMobileSdkAdsUnityPlugin.AdType.FLUCT_AD, IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER, IMobileSdkAdsUnityPlugin.AdValignPosition.TOP);
		adRightViewId = IMobileSdkAdsUnityPlugin.show (spotRightID, IMobileSdkAdsUnityPlugin.AdType.FLUCT_AD, IMobileSdkAdsUnityPlugin.AdAlignPosition.RIGHT, IMobileSdkAdsUnityPlugin.AdValignPosition.TOP);
		ShowAdBanner (false);
	}

	// 広告のオン オフ　デフォルト表示位置
	public void ShowAdBanner(bool _flg, bool _center = true) {
		// At most one banner is visible: true with _center false shows only the right one, and
		// false hides both.
		if (!InitFlg) {
			Init ();
		}
		if (_flg) {
			if (_center) {
				IMobileSdkAdsUnityPlugin.setVisibility(adCenterViewId, true);
				IMobileSdkAdsUnityPlugin.setVisibility(adRightViewId, false);
			} else {
				IMobileSdkAdsUnityPlugin.setVisibility(adCenterViewId, false);
				IMobileSdkAdsUnityPlugin.setVisibility(adRightViewId, true);
			}
		} else {
			IMobileSdkAdsUnityPlugin.setVisibility(adCenterViewId, false);
			IMobileSdkAdsUnityPlugin.setVisibility(adRightViewId, false);
		}
	}

	//ここを使ってインタースティシャル広告（全画面広告）を表示できます
	public void ShowAdInterstitial() {
		if (!InitFlg) {
			Init ();
		}
		IMobileSdkAdsUnityPlugin.show(interstitialID); 
	}

}
