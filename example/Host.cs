using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part. It launches the game at scene 0 and reads one command a line
/// (wait, click, key, touch, hit, show) until the input ends or the game quits.
/// </summary>
public static partial class Host {

	static void Main () {
		Launch ();
		string line;
		// The loop ends at the end of input or once the game has asked to quit, even with lines
		// still waiting.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Launch () {
		Engine.Launch (new (string, Action)[] { ("Splash", Splash), ("GamePlay", GamePlay), ("MainMenu", MainMenu), ("LevelSelection", LevelSelection) }, Assets);
	}

	public static void Run (string line) {
		var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line has no first word and falls through to the help text.
		switch (word.FirstOrDefault ()) {
		case "wait":
			// Parsed with the invariant culture, so "0.5" means half a second on any machine.
			Engine.Wait (decimal.Parse (word [1], CultureInfo.InvariantCulture));
			return;
		case "show":
			Show ();
			return;
		case "click":
			Click (word [1]);
			break;
		case "key":
			if (Enum.TryParse (word [1], out KeyCode key))
				Engine.Press (key);
			else
				Console.WriteLine ("no key " + word [1]);
			break;
		case "touch":
			Touch (word [1]);
			break;
		case "hit":
			Hit (word [1], float.Parse (word [2], CultureInfo.InvariantCulture));
			break;
		default:
			Console.WriteLine ("commands: wait SECONDS, click NAME, key NAME, touch TAG, hit NAME AMOUNT, show");
			return;
		}
		// Commands that act on the game run one frame, so their effects take hold before the next
		// line. Wait, show and unknown commands return above and run none.
		Engine.Frame ();
	}

	static void Click (string name) {
		var button = GameObject.Find (name)?.GetComponent<Button> ();
		if (!button)
			Console.WriteLine ("no button " + name);
		else if (!button.interactable)
			Console.WriteLine (name + " is locked");
		else
			button.onClick ();
	}

	// The player walks into the object tagged tag: its Collider reaches the player's OnTriggerEnter.
	static void Touch (string tag) {
		var target = GameObject.FindWithTag (tag);
		var player = UnityEngine.Object.FindObjectOfType<Player> ();
		// Each script on the player gets the target's Collider, or null where the target has none.
		// The component list is copied first, because a foreach over a List that changes mid-loop
		// throws.
		if (!target || !player)
			Console.WriteLine ("nothing tagged " + tag);
		else
			foreach (var script in player.gameObject.components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, "OnTriggerEnter", target.GetComponent<Collider> ());
	}

	static void Hit (string name, float amount) {
		var character = GameObject.Find (name)?.GetComponent<Invector.vCharacter> ();
		if (!character)
			Console.WriteLine ("no character " + name);
		else
			character.currentHealth -= amount;
	}

	static void Show () {
		Console.WriteLine (FormattableString.Invariant ($"scene {Application.loadedLevelName} timeScale {Time.timeScale} volume {AudioListener.volume}"));
		foreach (var root in Engine.Active ().Where (g => g.transform.parent is null))
			Show (root, "");
		Console.WriteLine ("prefs " + string.Join (" ", PlayerPrefs.values.Select (p => p.Key + "=" + p.Value)));
	}

	static void Show (GameObject g, string indent) {
		var line = indent + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]");
		foreach (var c in g.components)
			line += c switch {
				Text t => " text=\"" + t.text + "\"",
				Button b when !b.interactable => " locked",
				Image i when !i.enabled => " image off",
				AudioSource a => !a.enabled ? " sound off" : a.isPlaying ? " playing" : "",
				Animator a => " animator " + (a.enabled ? "on" : "off") + (a.state == null ? "" : " state=" + a.state),
				Invector.vCharacter ch => FormattableString.Invariant ($" health={ch.currentHealth}"),
				_ => ""
			};
		// Zero position and rotation are left out, so only moved or turned objects print them.
		if (!g.transform.position.Equals (default (Vector3)))
			line += " at " + g.transform.position;
		if (!g.transform.rotation.eulerAngles.Equals (default (Vector3)))
			line += " turned " + g.transform.rotation.eulerAngles;
		Console.WriteLine (line);
		foreach (var child in g.transform.children.Where (c => c.gameObject.activeSelf))
			Show (child.gameObject, indent + "  ");
	}
}
