/*
 * Builds one-scene worlds by hand to test components that have no place in the game's scenes.
 * LaunchScene gives the engine a single scene name and a builder that creates the objects, and
 * each test then checks the component's effect as time advances.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 22 to 24: scripts with no place in the four scenes, each on the one object it needs.</summary>
public class ScriptTests : Play {

	static void LaunchScene (string name, Action build) {
		// Passes the single scene with null as the second argument.
		Engine.Launch (new (string, Action)[] { (name, build) }, null);
	}

	[Fact]
	public void TextTyperTypesTheSceneObjectiveWithItsSound () {
		// The builder fills this in, so the assertions can read the Text after launch.
		Text text = null;
		LaunchScene ("Level7", () => {
			var sound = new GameObject ("TypeSound");
			sound.AddComponent<AudioSource> ();
			var objective = new GameObject ("Objective");
			text = objective.AddComponent<Text> ();
			objective.AddComponent<TextTyper> ().typeSound1 = sound;
		});
		// Typing starts at launch with the first letter and the sound, and the next letter follows
		// 0.05 seconds later.
		Assert.Equal ("H", text.text);
		Assert.Contains ("sound TypeSound", Printed);
		Run ("wait 0.05");
		Assert.Equal ("He", text.text);
		Run ("wait 10");
		Assert.StartsWith ("Hello!  Drug criminals", text.text);
		Assert.EndsWith ("kill the hijackers.", text.text);
	}

	[Fact]
	public void ObjectiveTextTyperTypesItsTextAgainAddingASource () {
		Text text = null;
		LaunchScene ("Any", () => {
			text = new GameObject ("Objective").AddComponent<Text> ();
			text.text = "Go on";
			text.gameObject.AddComponent<ObjectiveTextTyper> ();
		});
		// After one 0.02 step the first letter shows and an AudioSource has been added; 0.3
		// seconds later all five characters of "Go on" are back.
		Run ("wait 0.02");
		Assert.Equal ("G", text.text);
		Assert.NotNull (text.GetComponent<AudioSource> ());
		Assert.Contains ("sound Objective", Printed);
		Run ("wait 0.3");
		Assert.Equal ("Go on", text.text);
	}

	[Fact]
	public void MarkerGroupGivesTheRectTransformOfItsObject () {
		// MarkerGroup is added after launch, and its MarkerGroupRect must be the object's own
		// RectTransform.
		LaunchScene ("Any", () => {});
		var minimap = new GameObject ("Minimap");
		var group = minimap.AddComponent<MarkerGroup> ();
		Assert.NotNull (group.MarkerGroupRect);
		Assert.Same (minimap.GetComponent<RectTransform> (), group.MarkerGroupRect);
	}
}
