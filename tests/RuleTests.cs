/*
 * Checks the rules the game keeps: the coin cost of unlocking, balloon, bomb and target scoring,
 * the mini-game time-out with Retry and Back, and wrong orders with their topping limit. Each test
 * runs in a fresh load through Fresh, as in PlayTests. Seeds fixes Random so that the mini-game
 * pop-up opens a known level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Seeds of Random under which the mini-game pop-up opens the level a test plays.
/// </summary>
static class Seeds {
	/// <summary>
	/// Given to Start through OpenUnlock: Balloons makes MiniGame load level 5 and Targets level 6.
	/// </summary>
	public const int Balloons = 2, Targets = 1;
}

/// <summary>
/// The rules that the game rests on, played through the example's levels.
/// </summary>
public class RuleTests : GameTest {

	[Fact]
	public void PayButtonHidesUnderTwentyCoins () {
		if (Fresh ()) return;
		// 25 coins pay once and leave 5, and below 20 the pop-up no longer offers PayCoins.
		PlayerPrefs.SetInt ("Coins", 25);
		OpenUnlock ();
		Tap ("PayCoins");
		Assert.Equal (5, AppController.Coins);
		Tap ("Cake3");
		Assert.True (Active ("CoinsPop"));
		Assert.False (Active ("PayCoins"));
	}

	[Fact]
	public void BadBalloonTakesAPointAndGoodOnesScoreOnce () {
		if (Fresh ()) return;
		OpenUnlock (Seeds.Balloons);
		Tap ("MiniGame");
		WaitFor ("Balloon(Clone)", 5);
		Tap ("Balloon(Clone)");
		Tap ("Balloon(Clone)");
		// Two balloon taps give only 1 point, and the bomb then takes it back to 0.
		Assert.Equal (1, TimeScore.Score);
		WaitFor ("Bomb(Clone)", 30);
		Tap ("Bomb(Clone)");
		Assert.Equal (0, TimeScore.Score);
	}

	[Fact]
	public void HiddenTargetScoresAgainWhenShownAgain () {
		if (Fresh ()) return;
		OpenUnlock (Seeds.Targets);
		Tap ("MiniGame");
		Assert.Equal (6, Application.loadedLevel);
		game.Wait (3.1f);
		// After 3.1 s a target is up; it scores, hides within a second and scores again once it
		// shows again.
		var target = Player.Scene.First (go => go.name.StartsWith ("Target") && go.activeInHierarchy);
		game.Tap (target);
		Assert.Equal (1, TimeScore.Score);
		game.Wait (1);
		Assert.False (target.activeSelf);
		for (float t = 0; t < 25 && !target.activeInHierarchy; t += Game.Frame) {
			game.Wait (Game.Frame);
		}
		game.Tap (target);
		Assert.Equal (2, TimeScore.Score);
	}

	[Fact]
	public void MiniGameTimeOutShowsTryAgainWithRetryAndBack () {
		if (Fresh ()) return;
		OpenUnlock (Seeds.Balloons);
		Tap ("MiniGame");
		WaitFor ("Balloon(Clone)", 5);
		Tap ("Balloon(Clone)");
		WaitFor ("TryAgain", 30);
		Assert.Equal (0, TimeScore.Score);
		// A time-out resets the score, hides Playfield and stops MiniTimer.
		Assert.False (Active ("Playfield") || AppController.MiniTimer);
		var tryAgain = game.Find ("TryAgain");
		Tap ("Retry");
		// Retry reloads level 5, destroying the old TryAgain and showing Wait.
		Assert.False (tryAgain);
		Assert.Equal (5, Application.loadedLevel);
		Assert.True (Active ("Wait"));
		WaitFor ("TryAgain", 35);
		AppController.PopActive = true;
		Tap ("Back");
		Assert.Equal (2, Application.loadedLevel);
		Assert.False (AppController.PopActive);
		Assert.True (Active ("Customer" + AppController.CustomerId));
	}

	[Fact]
	public void WrongOrderKeepsTheCoinsAndToppingsStopAtFour () {
		if (Fresh ()) return;
		PlayerPrefs.SetInt ("Coins", 10);
		for (int i = 0; i < 6; i++) {
			PlayerPrefs.SetString ("SelectedTop" + i, "B");
		}
		ToOrder ();
		Tap ("Reward0");
		Tap ("Next");
		// (FlavorID + 1) % 3 always gives a different flavour index below 3, e.g. FlavorID 2 gives
		// Cake0, so the order is wrong.
		Tap ("Cake" + (AppController.FlavorID + 1) % 3);
		// Six saved toppings still select only four pieces.
		Assert.Equal (new[] { 1, 1, 1, 1, 0, 0 }, Player.Scene.Where (go => go.name.StartsWith ("Piece")).Select (go => Script<AddOn> (go).Selected));
		game.Wait (2.2f);
		Assert.True (Active ("WrongOrder"));
		Assert.False (Active ("RightOrder"));
		// A wrong order adds no coins and saves none.
		Assert.Equal (10, AppController.Coins);
		Assert.Equal (10, PlayerPrefs.GetInt ("Coins"));
	}
}
