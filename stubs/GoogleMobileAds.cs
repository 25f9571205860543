// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network is reached; an ad loads
// as soon as it is requested. Each call prints one line.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public Builder AddKeyword (string keyword) {
				return this;
			}

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView : Ad {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base ("banner " + adUnitId) {
		}
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) : base ("interstitial " + adUnitId) {
		}

		public bool IsLoaded () {
			return loaded;
		}

		/// <summary>
		/// A shown interstitial is used up.
		/// </summary>
		public new void Show () {
			base.Show ();
			loaded = false;
		}
	}

	/// <summary>
	/// What a banner and an interstitial share.
	/// </summary>
	public abstract class Ad {
		readonly string kind;
		protected bool loaded;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected Ad (string kind) {
			this.kind = kind;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("AdMob: " + kind + " requested and loaded");
			loaded = true;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public void Show () {
			Console.WriteLine ("AdMob: " + kind + " shown");
			AdOpened?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy () {
			Console.WriteLine ("AdMob: " + kind + " destroyed");
			loaded = false;
		}
	}
}
