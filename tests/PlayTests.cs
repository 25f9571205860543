/*
 * Plays the game through its levels and checks each feature by what it leaves behind: objects
 * active in the scene, AppController's static fields, PlayerPrefs values and whole lines printed
 * to Output. Every test begins with Fresh, so its body runs only inside a new assembly load where
 * all statics start over. PlayerPrefs values set before Start act as an earlier session's saves
 * that the game reads on start. The GameTest helpers bring the game to a level, then the test taps
 * objects by name and moves time on with game.Wait; level 2 is the order level, 3 the serve level,
 * and 5 and 6 the mini-games.
 */
using System.Linq;
using Soomla;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each part of the game, played through the example's levels from the start.
/// </summary>
public class PlayTests : GameTest {

	[Fact]
	public void StartBringsUpServicesReadsSavedCoinsAndTapsClick () {
		// In the default load, Fresh runs this same test again in a new load and returns true, so
		// this outer call stops here; inside the new load it returns false and the body below is
		// played.
		if (Fresh ()) return;
		PlayerPrefs.SetInt ("Coins", 45);
		Start ();
		// One frame lets start-up code run before the saved coins and the services are checked.
		game.Wait (Game.Frame);
		Assert.Equal (45, AppController.Coins);
		Assert.True (GoogleAnalytics.instance);
		// Count matches whole trimmed lines, so exactly one line means AdColony was configured
		// once at start.
		Assert.Equal (1, Count ("AdColony: configured YOUR_ADCOLONY_APP_ID with zones YOUR_ADCOLONY_ZONE_ID"));
		Tap ("Play");
		Assert.True (Script<AudioSource> (game.Find ("AppController")).isPlaying);
		Assert.Equal (2, Application.loadedLevel);
		// The service objects are still active after Play has loaded level 2.
		Assert.True (Active ("AppController") && Active ("GoogleAnalytics") && Active ("AdColony") && Active ("AdMob"));
	}

	[Fact]
	public void MusicStartsOnceMutesAndStartsAgainAfterAMiniGame () {
		if (Fresh ()) return;
		ToOrder ();
		var music = Script<AudioSource> (game.Find ("GamePlayM"));
		Assert.True (music.isPlaying && music.loop);
		// Muting works through the volume: 0 after StopSound, 0.7 after PlaySound.
		GamePlaySound.StopSound ();
		Assert.Equal (0, music.volume);
		GamePlaySound.PlaySound ();
		Assert.Equal (0.7f, music.volume);
		Tap ("Next");
		Tap ("Cake0");
		// After 2.7 s the serve level has gone back to level 2; Single and Same show that only one
		// GamePlayM source exists and that it is the same object as before the load.
		game.Wait (2.7f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Same (music, Player.Scene.Select (go => go.GetComponent<AudioSource> ()).Single (a => a != null && a.gameObject.name == "GamePlayM"));
		game.Wait (1.2f);
		Tap ("Next");
		Tap ("Cake4");
		Tap ("MiniGame");
		Assert.Null (game.Find ("GamePlayM"));
		// A destroyed Unity object converts to false, so this shows the mini-game destroyed the
		// music object.
		Assert.False (music.gameObject);
		// Back shows once the mini-game ends; returning through it must start a new GamePlayM
		// playing.
		WaitFor ("Back", 35);
		Tap ("Back");
		Assert.True (Script<AudioSource> (game.Find ("GamePlayM")).isPlaying);
	}

	[Fact]
	public void OrderRoundShowsOneCustomerItsBubbleTheFlavourAndNext () {
		if (Fresh ()) return;
		Start ();
		Tap ("Play");
		// Customers is the holder of the customers, so it is left out; exactly one customer object
		// may be active.
		var customer = Player.Scene.Single (go => go.name.StartsWith ("Customer") && go.name != "Customers" && go.activeSelf);
		Assert.Equal ("Customer" + AppController.CustomerId, customer.name);
		Assert.True (Script<AudioSource> (customer).isPlaying);
		Assert.True (Active ("Flavor" + AppController.FlavorID));
		Assert.False (Active ("Bubble") || Active ("Next"));
		// The bubble and Next show only after about a second, once the customer's sound has
		// stopped.
		game.Wait (1.1f);
		Assert.True (Active ("Bubble") && Active ("Next"));
		Assert.False (Script<AudioSource> (customer).isPlaying);
		Tap ("Next");
		Assert.True (Active ("MainPop"));
		Assert.False (Active ("Next"));
	}

	[Fact]
	public void RoundTimerCountsDownToANewRoundAndCoinsAreShown () {
		if (Fresh ()) return;
		PlayerPrefs.SetInt ("Coins", 30);
		ToOrder ();
		// After ToOrder's 1.2 s wait the timer reads 0:28.
		Assert.Equal ("0:28", Script<Text> (game.Find ("RoundTimer")).text);
		Assert.Equal ("30", Script<Text> (game.Find ("CoinCount")).text);
		var round = game.Find ("Customers");
		game.Wait (28);
		// The Customers object taken before the wait is destroyed by the reload, which shows a new
		// round loaded level 2 again with its timer back at 0:29.
		Assert.False (round);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal ("0:29", Script<Text> (game.Find ("RoundTimer")).text);
		Assert.True (Active ("Customer" + AppController.CustomerId));
	}

	[Fact]
	public void FlavourLoadsTheServeLevelOrOpensTheUnlockPopUps () {
		if (Fresh ()) return;
		// "b" under a flavour's index marks it bought, so Cake5 shows no Locked overlay.
		PlayerPrefs.SetString ("5", "b");
		ToOrder ();
		Tap ("Next");
		Assert.False (Script<CakeSelect> (game.Find ("Cake5")).Locked.activeSelf);
		// While PopActive is true, tapping Cake0 loads nothing and level 2 stays; with it false,
		// the locked Cake4 opens both pop-ups, sets PopActive, hides MainPop and records index 4.
		AppController.PopActive = true;
		Tap ("Cake0");
		Assert.Equal (2, Application.loadedLevel);
		AppController.PopActive = false;
		Tap ("Cake4");
		Assert.True (Active ("MiniGamePop") && Active ("CoinsPop") && AppController.PopActive);
		Assert.False (Active ("MainPop"));
		Assert.Equal (4, AppController.SelectedFlavorIndex);
		Tap ("MiniClose");
		// Once the pop-ups are closed, the bought Cake5 loads the serve level.
		Tap ("Cake5");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (5, AppController.SelectedFlavorIndex);
	}

	[Fact]
	public void UnlockPopUpClosesPaysTwentyCoinsAndStartsAMiniGame () {
		if (Fresh ()) return;
		PlayerPrefs.SetInt ("Coins", 50);
		OpenUnlock ();
		Tap ("MiniClose");
		Assert.False (Active ("MiniGamePop") || Active ("CoinsPop") || AppController.PopActive);
		Assert.True (Active ("MainPop"));
		Tap ("Cake4");
		Tap ("PayCoins");
		// Paying takes 20 of the 50 coins, saves the 30 left and stores "b" under "4", which
		// unlocks Cake4.
		Assert.Equal (30, AppController.Coins);
		Assert.Equal (30, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal ("b", PlayerPrefs.GetString ("4"));
		Assert.False (Script<CakeSelect> (game.Find ("Cake4")).isLocked);
		// Cake3 is still locked and opens the pop-ups again; the mini-game level depends on
		// Random, so either 5 or 6 is accepted.
		Tap ("Cake3");
		Tap ("MiniGame");
		Assert.Contains (Application.loadedLevel, new[] { 5, 6 });
	}

	[Fact]
	public void MiniGameWonAtTwentyFiveUnlocksTheFlavour () {
		if (Fresh ()) return;
		OpenUnlock (Seeds.Balloons);
		Tap ("MiniGame");
		Assert.Equal (5, Application.loadedLevel);
		game.Wait (3);
		Assert.False (Active ("Playfield"));
		// Each pass taps the newest balloon whose collider is enabled, or else moves on one frame,
		// until the level changes or 30 s pass.
		for (float t = 0; t < 30 && Application.loadedLevel == 5; t += Game.Frame) {
			var balloon = Player.Scene.LastOrDefault (go => go.name == "Balloon(Clone)" && go.GetComponent<Collider2D> ().enabled);
			if (balloon) {
				game.Tap (balloon);
			} else {
				game.Wait (Game.Frame);
			}
		}
		// Winning returns to the serve level, unlocks flavour 4 and resets the score to 0.
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal ("b", PlayerPrefs.GetString ("4"));
		Assert.Equal (0, TimeScore.Score);
	}

	[Fact]
	public void ServedOrderIsCheckedWithTheCustomerToppingsAndReward () {
		if (Fresh ()) return;
		PlayerPrefs.SetInt ("Coins", 10);
		// With toppings 1 and 4 saved, the serve level shows the pieces as 1, 1, 0, 0, 0, 0.
		PlayerPrefs.SetString ("SelectedTop1", "B");
		PlayerPrefs.SetString ("SelectedTop4", "B");
		ToOrder ();
		// Reward2 sets Money to 5 and leaves only Scroller2 active.
		Tap ("Reward2");
		Assert.Equal (5, AppController.Money);
		Assert.Equal (new[] { "Scroller2" }, Player.Scene.Where (go => go.name.StartsWith ("Scroller") && go.activeSelf).Select (go => go.name));
		Tap ("Next");
		// Choosing the order's own flavour makes the order right.
		Tap ("Cake" + AppController.FlavorID);
		Assert.True (Active ("Customer" + AppController.CustomerId));
		Assert.Equal (new[] { 1, 1, 0, 0, 0, 0 }, Player.Scene.Where (go => go.name.StartsWith ("Piece")).Select (go => Script<AddOn> (go).Selected));
		// RightOrder shows at 1.6 s, but the 5 reward coins arrive only 0.6 s later (10 to 15,
		// also saved), and 0.5 s after that level 2 loads again.
		game.Wait (1.6f);
		Assert.True (Active ("RightOrder"));
		Assert.False (Active ("WrongOrder"));
		Assert.Equal (10, AppController.Coins);
		game.Wait (0.6f);
		Assert.Equal (15, AppController.Coins);
		Assert.Equal (15, PlayerPrefs.GetInt ("Coins"));
		game.Wait (0.5f);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void BackButtonResetsTheRoundFlagsAndLoadsTheOrderLevel () {
		if (Fresh ()) return;
		ToServe ();
		// The chained assignment sets all four flags true, so Back has to clear each one.
		AppController.PopActive = AppController.MiniTimer = AppController.StartTimer = AppController.Slide = true;
		Tap ("Back");
		Assert.Equal (2, Application.loadedLevel);
		Assert.False (AppController.PopActive || AppController.MiniTimer || AppController.StartTimer || AppController.Slide);
		Assert.True (Active ("Customer" + AppController.CustomerId));
	}

	[Fact]
	public void ShopOpensClosesShowsAndBuysNoAdsAndEachCoinPack () {
		if (Fresh ()) return;
		ToOrder ();
		Tap ("ShopBtn");
		Assert.True (Active ("ShopPop"));
		Assert.False (Active ("ShopBtn"));
		Tap ("Close");
		Assert.False (Active ("ShopPop"));
		Assert.True (Active ("ShopBtn"));
		// For each pack, ShowPop opens the shop while ShopBtn stays active, and buying closes it
		// and prints one cancelled line, since the market does not pay until MarketPays is set.
		foreach (var pack in new[] { "2000", "5000", "8000", "15000" }) {
			Tap ("ShowPop");
			Assert.True (Active ("ShopPop") && Active ("ShopBtn"));
			Tap ("Coins" + pack);
			Assert.False (Active ("ShopPop"));
			Assert.Equal (1, Count ("Soomla: purchase of my_gun_shop_coin_" + pack + " cancelled, unpaid"));
		}
		Tap ("ShopBtn");
		Tap ("NoAdsBtn");
		Assert.Equal (1, Count ("Soomla: purchase of my_gun_shop_no_ads cancelled, unpaid"));
		Assert.False (Active ("ShopPop"));
		Assert.True (Active ("ShopBtn"));
	}

	[Fact]
	public void NoAdsUnpaidChangesNothingPaidEndsTheAds () {
		if (Fresh ()) return;
		Start ();
		// 5.2 s gives the store time to initialize before Play.
		game.Wait (5.2f);
		Assert.Equal (1, Count ("Soomla: store initialized with 5 goods"));
		Tap ("Play");
		Tap ("ShopBtn");
		Tap ("NoAdsBtn");
		game.Wait (Game.Frame);
		// An unpaid purchase stores nothing under "MyGunShop" and sets neither flag.
		Assert.Null (KeyValueStorage.GetValue ("MyGunShop"));
		Assert.False (AppController.NoAds || AppController.PurchaseDone);
		// Once the market pays, buying destroys both AdMob ads, stores "True", sets both flags and
		// hides NoAdsBtn.
		StoreInventory.MarketPays = true;
		Tap ("ShopBtn");
		Tap ("NoAdsBtn");
		Assert.Equal (1, Count ("AdMob: banner YOUR_ADMOB_BANNER_AD_UNIT_ID destroyed"));
		Assert.Equal (1, Count ("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID destroyed"));
		Assert.Equal ("True", KeyValueStorage.GetValue ("MyGunShop"));
		Assert.True (AppController.NoAds && AppController.PurchaseDone);
		// NoAdsBtn is inactive, so it is looked up in Player.Scene rather than with Find.
		Assert.False (Player.Scene.Single (go => go.name == "NoAdsBtn").activeSelf);
		game.Wait (1.2f);
		Tap ("Next");
		Tap ("Cake0");
		game.Wait (2.7f);
		// With no ads bought, Chartboost is still shown once, but the serve level plays no
		// AdColony video.
		Assert.Equal (1, Count ("Chartboost: interstitial shown"));
		Assert.Equal (0, Count ("AdColony: video played in zone YOUR_ADCOLONY_ZONE_ID"));
	}

	[Fact]
	public void BannerIsRequestedAndShownOnce () {
		if (Fresh ()) return;
		ToServe ();
		game.Wait (2.7f);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Count ("AdMob: banner YOUR_ADMOB_BANNER_AD_UNIT_ID requested and loaded"));
		Assert.Equal (1, Count ("AdMob: banner YOUR_ADMOB_BANNER_AD_UNIT_ID shown"));
	}

	[Fact]
	public void InterstitialIsRequestedAfterFiveSecondsAndShownOnceLoaded () {
		if (Fresh ()) return;
		Start ();
		Tap ("Play");
		// Nothing is requested at 4.5 s; by 5.2 s the interstitial is loaded and shown once, and
		// 5.2 s later a second one is loaded but not shown.
		game.Wait (4.5f);
		Assert.Equal (0, Count ("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested and loaded"));
		Assert.Equal (0, Count ("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID shown"));
		game.Wait (0.7f);
		Assert.Equal (1, Count ("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID shown"));
		game.Wait (5.2f);
		Assert.Equal (2, Count ("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID requested and loaded"));
		Assert.Equal (1, Count ("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID shown"));
	}

	[Fact]
	public void VideoPlaysWhereALevelAsksAndIsConfiguredAgain () {
		if (Fresh ()) return;
		ToServe ();
		game.Wait (Game.Frame);
		// The serve level asks for a video: it plays once, AdColony is configured a second time
		// and ShowVideo is cleared.
		Assert.Equal (1, Count ("AdColony: video played in zone YOUR_ADCOLONY_ZONE_ID"));
		Assert.Equal (2, Count ("AdColony: configured YOUR_ADCOLONY_APP_ID with zones YOUR_ADCOLONY_ZONE_ID"));
		Assert.False (AppController.ShowVideo);
	}

	[Fact]
	public void ChartboostInterstitialIsShownByTheController () {
		if (Fresh ()) return;
		ToOrder ();
		Assert.Equal (1, Count ("Chartboost: interstitial shown"));
		// The controller clears ShowCB after showing the interstitial once.
		Assert.False (AppController.ShowCB);
	}

	[Fact]
	public void EachLevelLogsItsScreen () {
		if (Fresh ()) return;
		ToServe ();
		game.Wait (3.9f);
		Tap ("Next");
		Tap ("Cake4");
		Tap ("MiniGame");
		Assert.Equal (1, Count ("Analytics: screen Start"));
		// The order screen is logged twice, on first entry and on coming back from the serve
		// level; the mini-game's screen name follows the level that Random chose.
		Assert.Equal (2, Count ("Analytics: screen Order"));
		Assert.Equal (1, Count ("Analytics: screen Serve"));
		Assert.Equal (1, Count ("Analytics: screen " + (Application.loadedLevel == 5 ? "Balloons" : "Targets")));
	}

	[Fact]
	public void TapjoyConnectsOnAndroidAndRemovesItsHandlersOnDisable () {
		if (Fresh ()) return;
		Start ();
		game.Wait (Game.Frame);
		// On start Tapjoy logs on, fails to connect, runs its failure handler and requests tap
		// points and a display ad, each once.
		foreach (var line in new[] { "Tapjoy: logging on", "Tapjoy: connect YOUR_TAPJOY_APP_ID failed, no server is reached", "C#: HandleTapjoyConnectFailed", "Tapjoy: tap points requested", "Tapjoy: display ad requested" }) {
			Assert.Equal (1, Count (line));
		}
		Tap ("Play");
		Assert.Equal (1, Count ("C#: Disabling and removing Tapjoy Events"));
		// After Play has disabled the handlers, a new connect fails without running the handler
		// again, so the count stays at 1.
		TapjoyPlugin.RequestTapjoyConnect ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		Assert.Equal (1, Count ("C#: HandleTapjoyConnectFailed"));
	}
}
