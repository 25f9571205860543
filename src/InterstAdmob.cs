using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Kept across scenes. It requests an interstitial 5 seconds after start, after each show or failed
/// load, and shows it when a scene sets InterstitialShow.
/// </summary>
public class InterstAdmob : MonoBehaviour {

	public static InterstitialAd interstitial;
	private float CurTime = 0;
	private bool AdmobTime = true;
	private float TimeToRequestAd = 5;

	void Awake(){
	
	}
	// Use this for initialization
	void Start () {
	
		DontDestroyOnLoad (gameObject);



	}
	
	// Update is called once per frame
	void Update () {

		if (!AppController.NoAds) {





			if (AppController.InterstitialCall) {
		
				RequestInterstitial ();
				AppController.InterstitialCall = false;
			}


			if (AppController.InterstitialShow && interstitial != null) {
				// interstitial is null until the first request, about 5 s after start; a show asked
				// for before then waits for it.
				Debug.Log (interstitial.IsLoaded ());
				if (interstitial.IsLoaded ()) {
		
					ShowInterstitial ();
					// After a show, the 5-second countdown restarts so the next ad is preloaded.
					AdmobTime = true;
					AppController.InterstitialShow = false;
				}
			}


			if (AdmobTime) {
		
				if (CurTime > TimeToRequestAd) {

					AdmobTime = false;
					AppController.InterstitialCall = true;
					CurTime = 0;
				} else {
					CurTime += 1 * Time.deltaTime;
				}
			}

		}
	}


	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		// The previous interstitial, shown or failed, is released before the next one.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);

		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closing.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad is closed.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;


		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}

	// Create an ad request with a keyword.
	private AdRequest createAdRequest() {
		return new AdRequest.Builder().AddKeyword("Game").Build();
	}

	// Displays the ad.
	private void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}




	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
		      + args.Message);
		// The 5-second countdown restarts, so a new request follows.
		AdmobTime = true;
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
