// Stand-in for the Tapjoy plugin (TapjoyPlugin): no server is reached, so a connect request fails.
// Each call prints one line.
using System;

public static class TapjoyPlugin {
	public static event Action connectCallSucceeded, connectCallFailed;

	public static void EnableLogging (bool enable) {
		Console.WriteLine ("Tapjoy: logging " + (enable ? "on" : "off"));
	}

	public static void RequestTapjoyConnect (string appId, string secretKey) {
		Console.WriteLine ("Tapjoy: connect " + appId + " failed, no server is reached");
		connectCallFailed?.Invoke ();
	}

	public static void GetTapPoints () {
		Console.WriteLine ("Tapjoy: tap points requested");
	}

	public static void GetDisplayAd () {
		Console.WriteLine ("Tapjoy: display ad requested");
	}
}
