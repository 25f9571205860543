/*
 * Drives the game scripts through scripted levels and touches. The constructor seeds Random and
 * hands Build to Player.Start, which loads level 0. Each later load happens at the end of a frame
 * and calls Build with the level number. Build creates that level's objects, sets their fields and
 * registers UI buttons in the buttons map. Tap, Wait and Show then step frames and read back the
 * scene through Player. The buttons map belongs to the current level only, so it is rebuilt on
 * every load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: builds each level that the game loads out of the game's own
/// components, wired as their inspector fields say, starts at level 0 and feeds the player's
/// touches. Each collider stands at its own place; screen and world coordinates are the same.
/// </summary>
public class Game {
	/// <summary>
	/// One frame in seconds; every Step that Tap and Wait take advances time by this much.
	/// </summary>
	public const float Frame = 1f / 30;
	/// <summary>
	/// Maps each UI button object to its onClick. These objects carry no collider, so a touch alone
	/// would not reach them.
	/// </summary>
	readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action> ();

	public Game (int seed) {
		// Random is seeded before level 0 is built and woken, so every Awake and Start draws from
		// the same sequence for a given seed.
		UnityEngine.Random.InitState (seed);
		Player.Start (Build);
	}

	/// <summary>
	/// The newest active object of that name (the one drawn on top), or null.
	/// </summary>
	public GameObject Find (string name) {
		// Scene lists objects oldest first, so LastOrDefault picks the newest match.
		// GameObject.Find would pick the oldest.
		return Player.Scene.LastOrDefault (go => go.name == name && go.activeInHierarchy);
	}

	/// <summary>
	/// A one-finger touch that begins on the named object and ends on the next frame; a UI button's
	/// onClick is called as Unity's UI calls it.
	/// </summary>
	public bool Tap (string name) {
		var go = Find (name);
		if (go == null) {
			Console.WriteLine (name + " is not active now");
			return false;
		}
		// Runs only for an object that was active when found.
		Tap (go);
		return true;
	}

	public void Tap (GameObject go) {
		Action onClick;
		// The onClick runs first, before any frame is stepped. An exception from it is logged, and
		// the touch frames still follow.
		if (buttons.TryGetValue (go, out onClick)) {
			try {
				onClick ();
			} catch (Exception e) {
				Player.Log (e);
			}
		}
		// Both touch phases sit at the object's own position. That works because screen and world
		// coordinates coincide and Physics2D picks the newest collider there.
		Vector2 at = go.transform.position;
		Player.Step (Frame, new Touch { position = at, phase = TouchPhase.Began });
		Player.Step (Frame, new Touch { position = at, phase = TouchPhase.Ended });
	}

	public void Wait (float seconds) {
		// The frame count is rounded. For example, 0.5 / (1/30) = 15 steps. A wait shorter than
		// half a frame steps nothing.
		for (int i = (int)Math.Round (seconds / Frame); i > 0; i--) {
			Player.Step (Frame);
		}
	}

	public string Show () {
		// Text lines follow the name list, one per active object that has a Text.
		var active = Player.Scene.Where (go => go.activeInHierarchy).ToList ();
		return "level " + Application.loadedLevel + ": " + string.Join (", ", active.Select (go => go.name))
			+ string.Concat (active.Where (go => go.GetComponent<Text> () != null).Select (go => "\n  " + go.name + ": " + go.GetComponent<Text> ().text));
	}

	void Build (int level) {
		Console.WriteLine ("--- level " + level);
		// Loading destroys every object not kept across loads, so the previous level's button
		// objects are gone.
		buttons.Clear ();
		// Level numbers other than 0, 2, 3, 5 and 6 build nothing. Only the objects kept from
		// earlier levels remain.
		if (level == 0) {
			Start ();
		} else if (level == 2) {
			Order ();
		} else if (level == 3) {
			Serve ();
		} else if (level == 5 || level == 6) {
			MiniGame (level);
		}
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) {
		var go = new GameObject (name);
		// Parent and position are set before SetActive. While Build runs, Wake returns early, so
		// no Awake sees half-set fields.
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3 (x, y, 0);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// A touch button: its script and a collider at its place.
	/// </summary>
	static T Button<T> (string name, float x, float y, GameObject parent = null) where T : Component, new() {
		var go = Make (name, parent, x, y);
		// A default collider is a 1 by 1 box centred on the object's position.
		go.AddComponent<Collider2D> ();
		return go.AddComponent<T> ();
	}

	static GameObject[] Row (string name, int count, GameObject parent = null, bool active = false) {
		// Objects are spaced 2 apart around x = 0 at y = 6. For count 5: x = -5, -3, -1, 1, 3.
		// They are inactive unless asked otherwise.
		return Enumerable.Range (0, count).Select (i => Make (name + i, parent, i * 2 - count, 6, active)).ToArray ();
	}

	static void Screen (string name) {
		Make ("GAScreen").AddComponent<GAScreenLog> ().screenName = name;
	}

	void Start () {
		var app = Make ("AppController");
		app.AddComponent<AudioSource> ();
		app.AddComponent<AppController> ();
		Make ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
		var store = Make ("Store");
		store.AddComponent<Soomla.InitializeSoomla> ();
		store.AddComponent<Soomla.InAppEvents> ();
		Make ("AdColony").AddComponent<AdColonyInstantita> ();
		Make ("AdMob").AddComponent<InterstAdmob> ();
		// These fields are assigned after AddComponent but before the level wakes, so Awake
		// already sees them.
		var tapjoy = Make ("Tapjoy").AddComponent<TapjoySample> ();
		tapjoy.AppID = "YOUR_TAPJOY_APP_ID";
		tapjoy.SecretKey = "YOUR_TAPJOY_SECRET_KEY";
		Screen ("Start");
		Button<BacktoMain> ("Play", 0, 0).lvlNumber = 2;
	}

	void Order () {
		Make ("GamePlayM").AddComponent<GamePlaySound> ().SoundClip = new AudioClip { name = "GamePlay" };

		var customers = Row ("Customer", 5);
		foreach (var customer in customers) {
			customer.AddComponent<AudioSource> ();
			customer.AddComponent<AnimSound> ();
			// Each bubble is a child of its customer and starts inactive.
			customer.AddComponent<CustomerAnimEnd> ().TaughtBubble = Make ("Bubble", customer, active: false);
			var walk = customer.AddComponent<Animator> ();
			// The Animator's clock restarts each time the customer becomes active. StartSound
			// fires on its first active frame; StopSound and AnimEnd fire after about a second.
			walk.AddEvent (0, "StartSound");
			walk.AddEvent (1, "StopSound");
			walk.AddEvent (1, "AnimEnd");
		}
		Make ("Customers").AddComponent<CustomerSelect> ().Customers = customers;

		var mainPop = Make ("MainPop", active: false);
		var next = Button<OpenPop> ("Next", 0, -3);
		// Next starts hidden. It is handed to FlavorSelect as btnNext.
		next.gameObject.SetActive (false);
		next.respective = mainPop;
		next.parent = new[] { next.gameObject };
		var flavors = Make ("FlavorSelect").AddComponent<FlavorSelect> ();
		flavors.flavors = Row ("Flavor", 6);
		flavors.btnNext = next.gameObject;

		var miniGamePop = Make ("MiniGamePop", active: false);
		var coinsPop = Make ("CoinsPop", active: false);
		for (int i = 0; i < 6; i++) {
			// Cakes sit at x = -5 to 5 in steps of 2, under MainPop, so they are touchable only
			// while MainPop is active.
			var cake = Button<CakeSelect> ("Cake" + i, i * 2 - 5, 0, mainPop);
			cake.lvlNumber = 3;
			cake.btnType = i;
			// Cakes 3, 4 and 5 are locked, and only their Locked children start active.
			cake.isLocked = i >= 3;
			cake.Locked = Make ("Locked", cake.gameObject, active: cake.isLocked);
			cake.MiniGamePop = miniGamePop;
			cake.CoinsPop = coinsPop;
			cake.MainPop = mainPop;
		}
		var popButtons = new[] { "MiniClose", "MiniGame", "PayCoins" };
		for (int i = 0; i < 3; i++) {
			// Buttons land at x = -2, 0 and 2. MiniClose and MiniGame go under MiniGamePop,
			// PayCoins under CoinsPop.
			var pop = Button<PopUpScript> (popButtons[i], i * 2 - 2, 3, i < 2 ? miniGamePop : coinsPop);
			pop.btnType = i;
			pop.Parent1 = miniGamePop;
			pop.Parent2 = coinsPop;
			pop.MainPop = mainPop;
		}

		var round = Make ("RoundTimer", x: -8, y: 8);
		round.AddComponent<Text> ();
		round.AddComponent<Timer> ().Type = 1;
		var coins = Make ("CoinCount", x: -6, y: 8);
		coins.AddComponent<Text> ();
		coins.AddComponent<Timer> ().Type = 2;

		var scrollers = Row ("Scroller", 4);
		for (int i = 0; i < 4; i++) {
			// The rewards sit at x = -3, -1, 1 and 3, and all four share the same Scrollers row.
			var reward = Button<SelectedScroller> ("Reward" + i, i * 2 - 3, -5);
			reward.BtnType = i;
			reward.Scrollers = scrollers;
		}

		var shop = Button<OpenPop> ("ShopBtn", 8, 5);
		var shopPop = Make ("ShopPop", active: false);
		shop.respective = shopPop;
		shop.parent = new[] { shop.gameObject };
		var noAds = UiButton ("NoAdsBtn", shopPop, () => shop.NoAdsBtn ());
		UiButton ("Coins2000", shopPop, () => shop.Coins2000 (shopPop));
		UiButton ("Coins5000", shopPop, () => shop.Coins5000 (shopPop));
		UiButton ("Coins8000", shopPop, () => shop.Coins8000 (shopPop));
		UiButton ("Coins15000", shopPop, () => shop.Coins15000 (shopPop));
		UiButton ("Close", shopPop, () => shop.Close ());
		UiButton ("ShowPop", null, () => shop.ShowPop (shopPop));
		// AddsChecker's AdsObj holds only the NoAds button.
		Make ("AddsChecker").AddComponent<AddsChecker> ().AdsObj = new[] { noAds };

		Make ("Banner").AddComponent<BannerAdmob> ();
		Make ("ShowAds").AddComponent<ShowAds> ();
		Make ("Chartboost").AddComponent<CBInterstitial> ();
		Screen ("Order");
	}

	/// <summary>
	/// A UI button: no collider, its onClick is called when it is tapped.
	/// </summary>
	GameObject UiButton (string name, GameObject parent, Action onClick) {
		// Each new UI button goes 2 further right along y = 10, starting at x = -20. Because of
		// that, a touch at one never lands on another.
		var go = Make (name, parent, buttons.Count * 2 - 20, 10);
		buttons[go] = onClick;
		return go;
	}

	void Serve () {
		var customers = Row ("Customer", 5);
		var check = Make ("CheckOrder").AddComponent<CheckOrder> ();
		check.Customers = customers;
		check.RightOrder = Make ("RightOrder", active: false);
		check.WrongOrder = Make ("WrongOrder", active: false);
		// The coin is a child of RightOrder. Its AnimEnd fires half a second after RightOrder
		// becomes active.
		var coin = Make ("Coin", check.RightOrder);
		coin.AddComponent<AudioSource> ();
		coin.AddComponent<CoinAnim> ();
		coin.AddComponent<Animator> ().AddEvent (0.5f, "AnimEnd");
		Make ("Selected").AddComponent<ActivateSelected> ().Customers = customers;

		var toppings = Make ("Toppings");
		// Unlike the other rows, the topping pieces start active, under Toppings.
		var pieces = Row ("Piece", 6, toppings, true);
		foreach (var piece in pieces) {
			piece.AddComponent<AddOn> ();
		}
		var selected = Make ("SelectedToppings").AddComponent<SelectedToppings> ();
		selected.TopTypePiece = pieces;
		selected.TopTypePieceParent = toppings;

		Make ("Video").AddComponent<ShowVideo> ();
		Button<BacktoMain> ("Back", 8, 5).lvlNumber = 2;
		Screen ("Serve");
	}

	void MiniGame (int level) {
		Make ("StopGamePlay").AddComponent<StopGamePlay> ();
		// The spawner and the level 6 targets are children of Playfield, so they stay inactive
		// until Playfield is activated.
		var playfield = Make ("Playfield", active: false);
		Make ("Wait").AddComponent<Wait> ().Play = playfield;
		var spawner = Make ("Spawner", playfield).AddComponent<Instantiate> ();
		if (level == 5) {
			spawner.Type = 2;
			// The ten originals are assets, outside the scene, so they never wake. Indexes 0–4 are
			// balloons with BtnType 0, and 5–9 are bombs with BtnType 1.
			spawner.Objects = Enumerable.Range (0, 10).Select (i => Target (Player.Asset (i < 5 ? "Balloon" : "Bomb"), 0, i < 5 ? 0 : 1)).ToArray ();
		} else {
			spawner.Type = 1;
			// The targets form a 3 by 3 grid. i % 3 gives x = -2, 0, 2, and i / 3 gives y = -2, 0,
			// 2. Every target has Type 1 and BtnType 0.
			spawner.Objects = Enumerable.Range (0, 9).Select (i => Target (Make ("Target" + i, playfield, i % 3 * 2 - 2, i / 3 * 2 - 2, false), 1, 0)).ToArray ();
		}

		var tryAgain = Make ("TryAgain", active: false);
		Button<MiniGamePopUp> ("Retry", -1, -6, tryAgain).btnType = 0;
		Button<MiniGamePopUp> ("Back", 1, -6, tryAgain).btnType = 1;
		var time = Make ("Time", x: -8, y: 8);
		var score = Make ("Score", x: 8, y: 8);
		// Type 1 gets the Time object at (-8, 8) and Type 2 the Score object at (8, 8). Both share
		// the TryAgain pop and Playfield.
		for (int type = 1; type <= 2; type++) {
			var go = type == 1 ? time : score;
			go.AddComponent<Text> ();
			var timeScore = go.AddComponent<TimeScore> ();
			timeScore.Type = type;
			timeScore.TryAgainPop = tryAgain;
			timeScore.Controller = playfield;
		}
		Screen (level == 5 ? "Balloons" : "Targets");
	}

	/// <summary>
	/// A mini-game target: Type 0 balloons (BtnType 1: a bad one) and Type 1 targets.
	/// </summary>
	static GameObject Target (GameObject go, int type, int btnType) {
		go.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = go.name };
		go.AddComponent<AudioSource> ();
		go.AddComponent<Collider2D> ();
		var touch = go.AddComponent<TouchBallon> ();
		touch.Type = type;
		touch.BtnType = btnType;
		// The sprite the script can change to is named after the object plus " hit".
		touch.changeSprite = new Sprite { name = go.name + " hit" };
		// Only balloons (Type 0) get an fx component.
		if (type == 0) {
			go.AddComponent<fx> ();
		}
		return go;
	}
}
