using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in is global: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Launches the game as the host does and drives it with the host's own commands.
/// </summary>
public abstract class Play : IDisposable {
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected Play () {
		File.Delete ("PlayerPrefs.txt");
		Console.SetOut (output);
	}

	public void Dispose () {
		Console.SetOut (console);
		UnityPurchasing.paysForTest = false;
	}

	protected string Printed { get { return output.ToString (); } }

	// A launch with these prefs saved first ("key=value").
	protected static void Launch (params string[] prefs) {
		if (prefs.Length > 0)
			File.WriteAllLines ("PlayerPrefs.txt", prefs);
		Host.Launch ();
	}

	protected static void Run (params string[] commands) {
		foreach (var command in commands)
			Host.Run (command);
	}

	protected static void ToMenu (params string[] prefs) {
		Launch (prefs);
		Run ("wait 3.02");
	}

	// Through the menu and the level selection into level n, its objective closed unless ok is false.
	protected static void PlayLevel (int n, bool adsOn = false, bool ok = true) {
		ToMenu ("isFirstTime=1", "removeAds=" + (adsOn ? 1 : 0), "opl=" + (n - 1));
		Run ("click Btn_Play", "wait 3.02", "click Level" + n, "wait 0.02");
		if (ok)
			Run ("click Btn_Ok");
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key, -1); }
}
