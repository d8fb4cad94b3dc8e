/*
 * Drives the menu flow from a fresh launch: the splash timing, the first-launch ads flag, sound
 * toggling, the loading screen, store links and quit, the remove-ads purchase and level selection.
 * The launch helpers seed prefs as key=value lines, and a removeAds value of 1 means ads are
 * shown. A purchase succeeds only after UnityPurchasing.paysForTest is set, and Dispose clears
 * that flag again.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 8: splash, main menu, purchase and level selection.</summary>
public class MenuTests : Play {

	[Fact]
	public void SplashStaysThreeSecondsThenLoadsTheMenu () {
		Launch ();
		// At 2.98 seconds the splash is still loaded, and 0.02 seconds later, at 3.0, the menu is.
		Run ("wait 2.98");
		Assert.Equal ("Splash", Application.loadedLevelName);
		Run ("wait 0.02");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FirstLaunchTurnsAdsOnAndLaterLaunchesKeepTheFlag () {
		// The first launch has no prefs file, so removeAds is set to 1; a later launch with
		// isFirstTime=1 keeps the saved 0.
		Launch ();
		Run ("wait 0.02");
		Assert.Equal (1, Pref ("removeAds"));
		Launch ("isFirstTime=1", "removeAds=0");
		Run ("wait 0.02");
		Assert.Equal (0, Pref ("removeAds"));
	}

	[Fact]
	public void SoundButtonsSwapStoreTheSettingAndTheMenuStartsWithIt () {
		ToMenu ();
		// Clicking SoundON mutes the game and swaps the button for SoundOFF. The relaunch waits
		// past the three-second splash and starts muted from the saved setting.
		Run ("click SoundON");
		Assert.Equal (0, AudioListener.volume);
		Assert.Null (Find ("SoundON"));
		Launch ();
		Run ("wait 3.02");
		Assert.Equal (0, AudioListener.volume);
		Run ("click SoundOFF");
		Assert.Equal (1, AudioListener.volume);
		Assert.NotNull (Find ("SoundON"));
		Assert.Equal (0, Pref ("SoundOn"));
	}

	[Fact]
	public void PlayShowsLoadingThenTheLevelSelection () {
		ToMenu ();
		// The menu stays loaded through 2.96 seconds after Play is clicked, and LevelSelection
		// appears by 2.98 seconds.
		Run ("click Btn_Play");
		Assert.NotNull (Find ("Loading"));
		Run ("wait 2.96");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Run ("wait 0.02");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RateAndMoreOpenTheStoreAndExitQuits () {
		ToMenu ();
		Run ("click Btn_Rate", "click Btn_More");
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=", Printed);
		Assert.Contains ("open URL https://play.google.com/store/apps/developer?id=", Printed);
		Run ("click Btn_Exit");
		// Exit sets the engine's quit flag.
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BannerAndRemoveAdsButtonFollowTheAdsFlag () {
		ToMenu ();
		Assert.Contains ("ad: banner shown", Printed);
		Assert.NotNull (Find ("Btn_RemoveAds"));
		ToMenu ("isFirstTime=1", "removeAds=0");
		Assert.Contains ("ad: banner hidden", Printed);
		Assert.Null (Find ("Btn_RemoveAds"));
		// Loading Splash again must still leave exactly one active Admob-tagged object.
		Engine.Load ("Splash");
		Run ("wait 0.04");
		Assert.Single (Engine.Active (), g => g.tag == "Admob");
	}

	[Fact]
	public void RemoveAdsUnpaidThenPaid () {
		ToMenu ();
		Run ("click Btn_RemoveAds");
		Assert.NotNull (Find ("Buy_Dialog"));
		// The unpaid purchase swaps Buy_Dialog for Dialog_AdsNotPurchased and leaves removeAds at
		// 1.
		Run ("click Btn_Buy");
		Assert.Contains ("store: buynoads not paid", Printed);
		Assert.NotNull (Find ("Dialog_AdsNotPurchased"));
		Assert.Null (Find ("Buy_Dialog"));
		Assert.Equal (1, Pref ("removeAds"));
		Run ("click Btn_Close");
		Assert.Null (Find ("Dialog_AdsNotPurchased"));

		// With payment enabled, buying sets removeAds to 0, hides the banner and removes the
		// button.
		UnityPurchasing.paysForTest = true;
		Run ("click Btn_RemoveAds", "click Btn_Buy");
		Assert.Equal (0, Pref ("removeAds"));
		Assert.Null (Find ("Btn_RemoveAds"));
		Assert.Contains ("ad: banner hidden", Printed);
		Assert.NotNull (Find ("Dialog_AdsPurchased"));
		Run ("click Btn_Close");
		Assert.Null (Find ("Dialog_AdsPurchased"));
	}

	[Fact]
	public void LevelSelectionUnlocksUpToProgressAndStartsTheChosenLevel () {
		// With opl=2, levels up to 3 are unlocked. Level4 keeps its lock image, and clicking it
		// only prints that it is locked. Clicking Level3 saves its zero-based index, 2, as
		// Currrentlevel.
		ToMenu ("isFirstTime=1", "removeAds=0", "opl=2");
		Run ("click Btn_Play", "wait 3.02");
		Assert.True (Find ("Level3").GetComponent<Button> ().interactable);
		Assert.False (Find ("Level3").transform.FindChild ("Lock").GetComponent<Image> ().enabled);
		Assert.True (Find ("Level4").transform.FindChild ("Lock").GetComponent<Image> ().enabled);
		Run ("click Level4");
		Assert.Contains ("Level4 is locked", Printed);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Run ("click Level3");
		Assert.Equal (2, Pref ("Currrentlevel"));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void BackShowsAnAdWhenAdsAreOnAndEscapeReturnsToTheMenu () {
		ToMenu ();
		// With ads on, Back shows a video ad, and Escape also returns to the menu.
		Run ("click Btn_Play", "wait 3.02", "click Btn_Back");
		Assert.Contains ("ad: video shown", Printed);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Run ("wait 0.02", "click Btn_Play", "wait 3.02", "key Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}
}
