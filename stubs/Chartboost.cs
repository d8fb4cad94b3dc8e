// Stand-in for the Chartboost ad service (ChartboostSDK): an interstitial is there only after
// cacheInterstitial, and showing it uses it up.
using System.Collections.Generic;

namespace ChartboostSDK {

	public class CBLocation { public static readonly CBLocation Default = new CBLocation (); }

	public static class Chartboost {
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static bool hasInterstitial (CBLocation location) { return cached.Contains (location); }
		public static void cacheInterstitial (CBLocation location) { cached.Add (location); }

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location))
				System.Console.WriteLine ("ad: chartboost shown");
		}
	}
}
