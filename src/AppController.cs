using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Held by the start scene and kept across scene loads: the state that the scripts share, the saved
/// coins, the click sound, and the Chartboost interstitial that CBInterstitial asks for.
/// </summary>
public class AppController : MonoBehaviour {

	public static int CustomerId, SelectedFlavorIndex, FlavorID, Coins, Money, seconds, mins;
	public static float timer;
	public static bool isMusic = true, isSound = true, LoopStart = true, adMobCall = true, adMobShow = true;
	public static bool CacheVideo, ShowVideo, NoAds, MiniTimer, PopActive, StartTimer, Slide, ShowCB, InterstitialCall, InterstitialShow, PurchaseDone;
	static AudioSource clickSource;

	void Awake () {
		DontDestroyOnLoad (gameObject);
		// Every script saves the balance under "Coins"; it is read back here, once per start.
		Coins = PlayerPrefs.GetInt ("Coins");
		clickSource = GetComponent<AudioSource> ();
	}

	// Update is called once per frame
	void Update () {
		if (ShowCB) {
			Chartboost.showInterstitial (CBLocation.Default);
			ShowCB = false;
		}
	}

	public static void ClickSound () {
		clickSource.Play ();
	}
}
