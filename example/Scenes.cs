using System;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes and three assets, as the editor would hold them: the objects, tags and
/// wired fields that the scripts look up. Art is left out (blank placeholders).
/// </summary>
public static partial class Host {

	// The tagged pick-ups, doors and the girl of each level, Level1 to Level10.
	static readonly string[][] LevelObjects = {
		new string[0], new[] { "Level2Door", "Level2Map" }, new[] { "Level2Door", "Level3Door", "Level3Scroll" },
		new string[0], new string[0], new[] { "Level6Door", "Level6Book" }, new[] { "Level7Door", "Level7Gold" },
		new string[0], new[] { "Level9Girl", "Level9Over", "Level9Door" }, new[] { "Level10Door", "Level10Gold" }
	};

	/// <summary>
	/// Here SetActive only ever hides: a new object already counts as active, so setting true
	/// changes nothing. Scripts are activated by AddComponent instead.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		g.transform.SetParent (parent?.transform);
		g.SetActive (active);
		return g;
	}

	static GameObject Btn (string name, GameObject parent, Action click) {
		var g = Obj (name, parent);
		// The handler is assigned, not added, so each button has exactly the one handler given
		// here.
		g.AddComponent<Button> ().onClick = click;
		return g;
	}

	static GameObject Pickup (string name, string tag, GameObject parent = null, bool active = true) {
		var g = Obj (name, parent, active, tag);
		g.AddComponent<Collider> ();
		return g;
	}

	static void Assets () {
		var key = Pickup ("Key", "Level6Key");
		key.AddComponent<rotate> ();
		Engine.Asset ("Key", key);
		Engine.Asset ("Drink", Pickup ("Drink", "Level8Drink"));
		var environment = Obj ("Environment");
		// The Environment's pose, (5, 0, 5) turned 90 about y, is what its copy in GamePlay must
		// keep.
		environment.transform.position = new Vector3 (5, 0, 5);
		environment.transform.Rotate (0, 90, 0);
		Engine.Asset ("Environment", environment);
	}

	static void Splash () {
		Obj ("Splash").AddComponent<global::Splash> ();
		var ads = Obj ("Admob", null, true, "Admob").AddComponent<AdmobAds> ();
		ads.androidBanner = ads.iOSBanner = "test-banner-unit";
		ads.androidInterstitial = ads.iOSInterstitial = "test-interstitial-unit";
		Obj ("LockInApps").AddComponent<LockInApps> ();
	}

	static void MainMenu () {
		var menuObject = Obj ("MainMenu", null, true, "mainmenu");
		var menu = menuObject.AddComponent<main_menu_script> ();
		menuObject.AddComponent<IAPManager> ();
		menu.SoundON = Btn ("SoundON", null, menu.SoundOn);
		menu.SoundOFF = Btn ("SoundOFF", null, menu.SoundOFfBtn);
		Btn ("Btn_Play", null, menu.play);
		Btn ("Btn_Rate", null, menu.RateUS);
		Btn ("Btn_More", null, menu.more);
		Btn ("Btn_Exit", null, menu.Exit);
		Btn ("Btn_RemoveAds", null, menu.Show_Dialog);
		menu.Loading = Obj ("Loading", null, false);
		menu.Buy_Dialog = Obj ("Buy_Dialog", null, false);
		Btn ("Btn_Buy", menu.Buy_Dialog, menu.Removeads);
		Btn ("Btn_Cancel", menu.Buy_Dialog, menu.Close_Dialogs);
		menu.Dialog_AdsPurchased = Obj ("Dialog_AdsPurchased", null, false);
		// Both Btn_Close buttons share a name and a handler, so a click by name acts the same
		// whichever dialog is shown.
		Btn ("Btn_Close", menu.Dialog_AdsPurchased, menu.Close_Dialogs);
		menu.Dialog_AdsNotPurchased = Obj ("Dialog_AdsNotPurchased", null, false);
		Btn ("Btn_Close", menu.Dialog_AdsNotPurchased, menu.Close_Dialogs);
	}

	static void LevelSelection () {
		var script = Obj ("LevelSelection").AddComponent<LevelsSceneScript> ();
		var list = Obj ("levels");
		// Index i chooses level i + 1, so choose[0] is Level1.
		Action[] choose = { script.Level1, script.Level2, script.Level3, script.Level4, script.Level5, script.Level6, script.Level7, script.Level8, script.Level9, script.Level10 };
		script.levels = new GameObject [choose.Length];
		for (int i = 0; i < choose.Length; i++) {
			script.levels [i] = Btn ("Level" + (i + 1), list, choose [i]);
			// Every level starts locked with its Lock image showing. The tests expect unlocked
			// ones to be interactable with the image off.
			script.levels [i].GetComponent<Button> ().interactable = false;
			Obj ("Lock", script.levels [i]).AddComponent<Image> ();
		}
		script.Loading = Obj ("Loading", null, false);
		Btn ("Btn_Back", null, script.Back);
	}

	static void GamePlay () {
		var gm = Obj ("GameManager").AddComponent<GameManager> ();
		Obj ("GamePlay").AddComponent<AudioSource> ();
		Obj ("CollectSound").AddComponent<AudioSource> ();
		Obj ("DoorOpen").AddComponent<AudioSource> ();
		gm.Player = Obj ("Player");
		gm.Player.AddComponent<Player> ();
		gm.Player.AddComponent<vThirdPersonController> ();
		gm.Player.AddComponent<Collider> ();
		gm.Player.transform.position = new Vector3 (0, 0, -5);
		var hud = Obj ("HUD");
		Obj ("Txt_Time", hud).AddComponent<Text> ();
		Btn ("Btn_Pause", hud, gm.GameISPaused);
		gm.Objective = Obj ("Objective");
		gm.ObjectivePanel = Obj ("ObjectivePanel", gm.Objective, false);
		gm.ObjText = Obj ("ObjText", gm.ObjectivePanel).AddComponent<Text> ();
		Btn ("Btn_Ok", gm.ObjectivePanel, gm.Ok);
		gm.GamePause = Obj ("GamePause", null, false);
		Btn ("Btn_Resume", gm.GamePause, gm.Resume);
		Btn ("Btn_Home", gm.GamePause, gm.HomeBtn);
		Btn ("Btn_Restart", gm.GamePause, gm.RestartBtn);
		gm.GameComplete = Obj ("GameComplete", null, false);
		Btn ("Btn_Home", gm.GameComplete, gm.HomeBtn);
		Btn ("Btn_Next", gm.GameComplete, gm.RestartBtn);
		gm.GameOver = Obj ("GameOver", null, false);
		Btn ("Btn_Home", gm.GameOver, gm.HomeBtn);
		Btn ("Btn_Retry", gm.GameOver, gm.RestartBtn);
		Obj ("EnvironmentLoader").AddComponent<EnviornmnetLoader> ().environment = Resources.Load<GameObject> ("Environment");
		gm.Levels = Obj ("Levels");
		for (int n = 1; n <= 10; n++)
			Level (gm, n);
	}

	// Child 0 the intro view, children 1 and 2 the start markers (Level1: 2 is the hidden key),
	// Level2's child 3 what its map reveals, then the enemies and the level's tagged objects.
	static void Level (GameManager gm, int n) {
		var level = Obj ("Level" + n, gm.Levels, false);
		Obj ("IntroView", level, false);
		Obj ("Marker1", level).transform.position = new Vector3 (n, 0, 1);
		// Level1's second start marker is the Key pickup, hidden at the marker's place (1, 0, 2).
		var second = n == 1 ? Pickup ("Key", "Level1Key", level, false) : Obj ("Marker2", level);
		second.transform.position = new Vector3 (n, 0, 2);
		if (n == 1)
			second.AddComponent<rotate> ();
		// Treasure is made before Enemies so that it lands at index 3 among the level's children.
		if (n == 2)
			Obj ("Chest", Obj ("Treasure", level), false);
		var enemies = Obj ("Enemies", level);
		for (int i = 1; i <= 2; i++) {
			// Level 3's enemies start hidden, and its intro brings them in.
			var enemy = Obj ("Enemy" + i, enemies, n != 3);
			enemy.AddComponent<v_AIController> ();
			// Enemy i stands at (n, 0, 10 + i). In level 8, Enemy1 is at (8, 0, 11), and its drink
			// is expected one unit above.
			enemy.transform.position = new Vector3 (n, 0, 10 + i);
			if (n == 8 && i == 1)
				enemy.AddComponent<Spawn_Health> ();
		}
		if (n == 6 || n == 7 || n == 9 || n == 10) {
			var blueSuit = Obj ("BlueSuit", enemies);
			blueSuit.AddComponent<v_AIController> ();
			blueSuit.AddComponent<Spawn_Key> ();
			blueSuit.transform.position = new Vector3 (n, 0, 13);
		}
		// Each tag also names its object. Level3 holds a Level2Door of its own.
		foreach (var tag in LevelObjects [n - 1]) {
			var thing = Pickup (tag, tag, level);
			// Doors and the girl get an Animator that starts off. The tests expect a touch to turn
			// a door's Animator on.
			if (tag.EndsWith ("Door") || tag.EndsWith ("Girl"))
				thing.AddComponent<Animator> ().enabled = false;
		}
		// Only levels 1 and 2 hand their enemy group to the GameManager.
		if (n == 1)
			gm.Enemies = enemies;
		if (n == 2)
			gm.EnemiesLevel2 = enemies;
	}
}
