// Stand-in for the Chartboost SDK: only the interstitial that AppController shows; no ad network is
// reached.
using System;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost {
		public static void showInterstitial (CBLocation location) {
			Console.WriteLine ("Chartboost: interstitial shown");
		}
	}
}
