// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): an ad is loaded as soon as LoadAd is
// called and raises OnAdLoaded; what a player would see is one printed line.
using System;

namespace GoogleMobileAds.Api {

	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize { public static readonly AdSize SmartBanner = new AdSize (); }
	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }
	public class RewardBasedVideoAd {}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			public Builder AddTestDevice (string deviceId) { return this; }
			public Builder AddKeyword (string keyword) { return this; }
			public Builder SetGender (Gender gender) { return this; }
			public Builder SetBirthday (DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra (string key, string value) { return this; }
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	// What the banner and the interstitial share here.
	public abstract class AdStandIn {
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		protected bool loaded;

		public void LoadAd (AdRequest request) {
			loaded = true;
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : AdStandIn {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {}
		public void Show () { Console.WriteLine ("ad: banner shown"); }
		public void Hide () { Console.WriteLine ("ad: banner hidden"); }
	}

	public class InterstitialAd : AdStandIn {
		public InterstitialAd (string adUnitId) {}
		public bool IsLoaded () { return loaded; }

		public void Show () {
			loaded = false;
			Console.WriteLine ("ad: interstitial shown");
		}
	}
}
