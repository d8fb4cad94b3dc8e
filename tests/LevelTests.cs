/*
 * Drives the gameplay scene through the shared launcher. Each test enters a level through the menu
 * and the level selection, then issues host commands such as wait, hit, touch and click, and
 * checks scene objects, saved prefs, time scale and printed output. Waits advance game time, so a
 * pair of waits on either side of a threshold pins down when a timer fires. Prefs read back as -1
 * when a key is missing, and each test starts with the prefs file deleted.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 9 to 21: the gameplay scene.</summary>
public class LevelTests : Play {

	/// <summary>
	/// Reads the on-screen countdown as text, so assertions compare strings such as "70" rather
	/// than numbers.
	/// </summary>
	static string Clock { get { return Find ("Txt_Time").GetComponent<Text> ().text; } }
	static Animator Animator (string name) { return Find (name).GetComponent<Animator> (); }

	[Fact]
	public void LevelSetUpShowsObjectiveAndStartMarkerWithTimeStopped () {
		// With ok false the objective panel stays open, which is why the time scale is still 0
		// here.
		PlayLevel (4, ok: false);
		Assert.Equal ("Kill the Enemies and clear the lower grounds.", Find ("ObjText").GetComponent<Text> ().text);
		// The player spawns at the second child of the level root, which serves as the start
		// marker.
		Assert.Equal (Find ("Level4").transform.GetChild (1).position, Find ("Player").transform.position);
		Assert.Equal (100, Object.FindObjectOfType<GameManager> ().level_time);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void OkStartsTheClockAndTheIntroBringsLevelThreesEnemies () {
		PlayLevel (3);
		Assert.Null (Find ("Objective"));
		// Level 3's clock starts at 100 once Ok is clicked.
		Assert.Equal ("100", Clock);
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (Find ("IntroView"));
		Assert.Null (Find ("Enemy1"));
		// Five seconds of game time end the intro and spawn Enemy1.
		Run ("wait 5");
		Assert.Null (Find ("IntroView"));
		Assert.NotNull (Find ("Enemy1"));
	}

	[Fact]
	public void ClockCountsDownAndFailsTheMissionAtZero () {
		PlayLevel (1);
		Run ("wait 1");
		// Level 1 starts at 70, the value the pause test reads, so one second later the clock
		// shows 69.
		Assert.Equal ("69", Clock);
		// The total so far is 69.96 seconds with no failure; the next 0.02 brings it to 69.98 and
		// GameOver appears, so the failure falls inside that window.
		Run ("wait 68.96");
		Assert.Null (Find ("GameOver"));
		Run ("wait 0.02");
		Assert.NotNull (Find ("GameOver"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void MissionPassesThreeSecondsAfterTheLastEnemyIsGone () {
		PlayLevel (2);
		// Both enemies take 100 damage, and a second later the Enemies container has no children
		// left.
		Run ("hit Enemy1 100", "hit Enemy2 100", "wait 1");
		Assert.Equal (0, Find ("Enemies").transform.childCount);
		// Counted from the hits, there is no result at 3.96 seconds and GameComplete appears at
		// 4.0 seconds.
		Run ("wait 2.96");
		Assert.Null (Find ("GameComplete"));
		Run ("wait 0.04");
		Assert.NotNull (Find ("GameComplete"));
	}

	[Fact]
	public void MissionPassedStopsTheMusicAndSavesTheNextLevel () {
		PlayLevel (2);
		Run ("hit Enemy1 100", "hit Enemy2 100", "wait 5");
		Assert.False (Find ("GamePlay").GetComponent<AudioSource> ().enabled);
		// PlayLevel(2) saved opl=1, and the pass writes 2 to both keys, which is the zero-based
		// index of level 3.
		Assert.Equal (2, Pref ("Currrentlevel"));
		Assert.Equal (2, Pref ("opl"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void LastLevelSavesNoFurtherLevel () {
		PlayLevel (10);
		Run ("hit Enemy1 100", "hit Enemy2 100", "hit BlueSuit 100", "wait 5");
		Assert.NotNull (Find ("GameComplete"));
		// Level 10 starts with opl=9 and both keys are still 9 after the pass, so the last level
		// advances nothing.
		Assert.Equal (9, Pref ("Currrentlevel"));
		Assert.Equal (9, Pref ("opl"));
	}

	[Fact]
	public void LevelOneKeyAppearsWithoutEnemiesAndPassesTheMission () {
		PlayLevel (1);
		Run ("hit Enemy1 100", "hit Enemy2 100", "wait 1.1");
		// The key is looked up by tag, and it exists 1.1 seconds after the kills.
		Assert.NotNull (GameObject.FindWithTag ("Level1Key"));
		Run ("touch Level1Key");
		Assert.Contains ("sound CollectSound", Printed);
		Run ("wait 2");
		Assert.NotNull (Find ("GameComplete"));
		Assert.Equal (1, Pref ("opl"));
	}

	[Fact]
	public void DoorsOpenAndTheMapRevealsWhatItHides () {
		PlayLevel (2);
		Run ("touch Level2Door");
		// Touching a door enables its Animator and plays DoorOpen.
		Assert.True (Animator ("Level2Door").enabled);
		Assert.Contains ("sound DoorOpen", Printed);
		Run ("touch Level2Map");
		// Touching the map removes it and brings in the Chest.
		Assert.NotNull (Find ("Chest"));
		Assert.Null (Find ("Level2Map"));

		PlayLevel (3);
		// Level 3 opens both its own door and level 2's door, and touching the scroll removes it.
		Run ("touch Level2Door", "touch Level3Door", "touch Level3Scroll");
		Assert.True (Animator ("Level2Door").enabled && Animator ("Level3Door").enabled);
		Assert.Null (Find ("Level3Scroll"));
	}

	[Fact]
	public void DoorStaysShutUntilTheKeyAndTheBookPasses () {
		PlayLevel (6);
		Run ("touch Level6Door");
		// Touching the door before BlueSuit dies and the key is picked up leaves its Animator
		// disabled.
		Assert.False (Animator ("Level6Door").enabled);
		Run ("hit BlueSuit 100", "touch Level6Key", "touch Level6Door");
		Assert.True (Animator ("Level6Door").enabled);
		Run ("touch Level6Book", "wait 2");
		Assert.NotNull (Find ("GameComplete"));
	}

	[Fact]
	public void GirlCheersMarkerGoesAndGoldIsTakenWithoutPassing () {
		PlayLevel (9);
		Run ("touch Level9Girl", "touch Level9Over", "wait 1");
		// Touching the girl sets her Animator to CheersKnees, and touching Level9Over removes that
		// marker.
		Assert.Equal ("CheersKnees", Animator ("Level9Girl").state);
		Assert.Null (Find ("Level9Over"));

		PlayLevel (10);
		// The gold is gone within 0.2 seconds, yet three more seconds pass with no GameComplete.
		Run ("touch Level10Gold", "wait 0.2");
		Assert.Null (Find ("Level10Gold"));
		Run ("wait 3");
		Assert.Null (Find ("GameComplete"));
	}

	[Fact]
	public void PickupOfAnotherLevelDoesNothing () {
		PlayLevel (1);
		// A drink is spawned into level 1 from Resources; touching it neither collects it nor
		// passes the mission.
		Object.Instantiate (Resources.Load<GameObject> ("Drink"));
		Run ("touch Level8Drink", "wait 3");
		Assert.NotNull (GameObject.FindWithTag ("Level8Drink"));
		Assert.Null (Find ("GameComplete"));
	}

	[Fact]
	public void PlayerDeathFailsTheMission () {
		PlayLevel (1);
		// Killing the player fails the mission at once, with no wait needed.
		Run ("hit Player 100");
		Assert.NotNull (Find ("GameOver"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void DyingEnemyDropsItsDrinkOnceAboveIt () {
		PlayLevel (8);
		Run ("hit Enemy1 99", "hit Enemy1 1");
		// Damage of 99 then 1 adds up to 100. All engine objects are searched, not only the active
		// ones, to show that exactly one drink spawned, at (8, 1, 11).
		var drinks = Engine.objects.Where (g => g.tag == "Level8Drink").ToList ();
		Assert.Single (drinks);
		Assert.Equal (new Vector3 (8, 1, 11), drinks [0].transform.position);
		Run ("touch Level8Drink", "wait 2");
		Assert.NotNull (Find ("GameComplete"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRunsIt () {
		PlayLevel (1);
		// After two seconds paused, the clock still shows 70.
		Run ("click Btn_Pause", "wait 2");
		Assert.NotNull (Find ("GamePause"));
		Assert.Equal ("70", Clock);
		Run ("click Btn_Resume");
		Assert.Null (Find ("GamePause"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void HomeShowsAVideoWithAdsOnAndLoadsTheMenu () {
		// With adsOn true, removeAds=1 is saved, and that value turns ads on.
		PlayLevel (1, adsOn: true);
		Run ("click Btn_Pause", "click Btn_Home");
		Assert.Contains ("ad: video shown", Printed);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RestartRotatesUnityAdmobAndChartboost () {
		PlayLevel (1, adsOn: true);
		// Resetting the counter fixes where the rotation starts, so the six restarts match the
		// expected list, in which null means no ad.
		GameManager.Counter = 0;
		string[] expected = { "ad: video shown", "ad: interstitial shown", null, "ad: video shown", "ad: interstitial shown", "ad: chartboost shown" };
		foreach (var ad in expected) {
			// Only output printed during this restart is checked, so earlier ad lines don't count.
			int before = Printed.Length;
			Run ("click Btn_Pause", "click Btn_Restart");
			Assert.Equal ("LevelSelection", Application.loadedLevelName);
			Assert.Equal (1, Time.timeScale);
			var shown = Printed.Substring (before).Split ('\n').Where (l => l.StartsWith ("ad: ")).ToList ();
			// TrimEnd strips any carriage return that splitting on '\n' leaves on a line.
			Assert.Equal (ad == null ? new string[0] : new[] { ad }, shown.Select (l => l.TrimEnd ()));
			// Re-enters level 1 from the level selection for the next restart.
			Run ("wait 0.02", "click Level1", "wait 0.02");
		}
	}

	[Fact]
	public void HomeAndRestartShowNoAdWithAdsOff () {
		PlayLevel (1);
		// Both Restart and Home are used with removeAds=0, and no printed line contains "shown".
		Run ("click Btn_Pause", "click Btn_Restart", "wait 0.02", "click Level1", "wait 0.02", "click Btn_Pause", "click Btn_Home");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain ("shown", Printed);
	}

	[Fact]
	public void EnvironmentIsCopiedAtItsOwnPose () {
		PlayLevel (1, ok: false);
		// Checked before Ok is clicked, the clone sits at (5, 0, 5) with a 90-degree yaw.
		var copy = Find ("Environment(Clone)").transform;
		Assert.Equal (new Vector3 (5, 0, 5), copy.position);
		Assert.Equal (new Vector3 (0, 90, 0), copy.rotation.eulerAngles);
	}

	[Fact]
	public void PickupTurnsTenDegreesAboutEachAxisEveryFrame () {
		PlayLevel (6);
		// Each 0.02 wait is one frame here, so each axis reads 10 degrees after the first wait and
		// 20 after the second.
		Run ("hit BlueSuit 100", "wait 0.02");
		var key = GameObject.FindWithTag ("Level6Key").transform;
		Assert.Equal (new Vector3 (10, 10, 10), key.rotation.eulerAngles);
		Run ("wait 0.02");
		Assert.Equal (new Vector3 (20, 20, 20), key.rotation.eulerAngles);
	}
}
