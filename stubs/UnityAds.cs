// Stand-in for the Unity Ads service (UnityEngine.Advertisements): always ready; a shown video is one
// printed line.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool IsReady () { return true; }
		public static void Show () { System.Console.WriteLine ("ad: video shown"); }
	}
}
