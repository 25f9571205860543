/*
 * Builds an AdMob smart banner at the bottom of the screen and shows it. The banner is kept in a
 * static field, which InAppEvents also uses to destroy it. Awake creates and loads the banner when
 * AppController.adMobCall is set and ads are not turned off, then clears that flag. Start shows
 * the banner when adMobShow is set, then clears that flag too. The event handlers only print.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class BannerAdmob : MonoBehaviour {

	// Custom Stuff
	public static BannerView bannerView;
	// Custom Stuff End
	void Awake(){
		
		if (!AppController.NoAds) {
			if (AppController.adMobCall) {
				RequestBanner ();
				// Clearing the flag right after the request keeps later instances of this
				// component from building a second banner.
				AppController.adMobCall = false;
			}
		}
	}


	void Start () {
		
		if (!AppController.NoAds) {
			
			
			if (AppController.adMobShow) {
				
				// bannerView is assigned only in RequestBanner, so this relies on an earlier
				// Awake, in this instance or another, having run it.
				bannerView.Show ();
				AppController.adMobShow = false;
			}
			
		}
	}

	private void RequestBanner ()
	{
		string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		
		
		// SmartBanner takes the width of the screen, and AdPosition.Bottom anchors the banner to
		// the bottom edge.
		bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		
		bannerView.AdLoaded += HandleAdLoaded;
		
		
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		
		
		bannerView.AdOpened += HandleAdOpened;
		
		
		bannerView.AdClosing += HandleAdClosing;
		
		
		bannerView.AdClosed += HandleAdClosed;
		
		
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		
		// Loading starts at once; the result comes back through the AdLoaded or AdFailedToLoad
		// handler attached above.
		bannerView.LoadAd (createAdRequest ());
	}
	
	private AdRequest createAdRequest ()
	{
		// Each request carries the single keyword "Game".
		return new AdRequest.Builder ().AddKeyword ("Game").Build ();
	}

	public void HandleAdLoaded (object sender, System.EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleFailedToReceiveAd event received with message: "
		       + args.Message);
	}
	
	public void HandleAdOpened (object sender, System.EventArgs args)
	{
		print ("HandleAdOpened event received");
	}
	
	void HandleAdClosing (object sender, System.EventArgs args)
	{
		print ("HandleAdClosing event received");
	}
	public void HandleAdClosed (object sender, System.EventArgs args)
	{
		print ("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, System.EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}

}
