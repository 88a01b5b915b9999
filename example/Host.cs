/*
 * Drives the game as a line-based text session. Start points Engine's scene builder at
 * Scenes.Build and loads the level list. Do turns one command into Engine calls and returns Show's
 * report of the active objects. Do clears the shared loaded flag before each command and the scene
 * builder sets it, so Do knows whether the command built a scene and can step once more before
 * reporting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: loads scenes through Scenes, takes the commands 'tap NAME', 'key NAME',
/// 'wait SECONDS' and 'quit', runs the frames, and reports what the scene shows.
/// </summary>
public static class Host
{
	static bool loaded;

	public static void Start()
	{
		Engine.quit = false;
		// The lambda runs on every scene build, including loads that a tapped button triggers
		// later, so each of them sets loaded.
		Engine.sceneBuilder = name => { loaded = true; Scenes.Build(name); };
		Engine.LoadScene("LevelList");
		// Steps one frame so the freshly built level list is running before Program prints the
		// first report.
		Engine.Step();
	}

	public static string Do(string line)
	{
		// The count of 2 keeps everything after the first word as the argument. For example, "wait
		// 1.5" gives command "wait" and argument "1.5". A blank line gives no words, so the
		// command is empty and the default help text is returned.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "", argument = words.Length > 1 ? words[1] : "";
		loaded = false;
		switch (command)
		{
			case "tap":
				GameObject button = Find(argument);
				if (button == null) return "no button " + argument + " here\n";
				button.SendMessage("OnClick");
				Engine.Step();
				break;
			case "key":
				KeyCode key;
				// Any KeyCode name parses here, not only the four arrows the message lists.
				if (!Enum.TryParse(argument, out key)) return "keys: LeftArrow RightArrow UpArrow DownArrow\n";
				Engine.Press(key);
				Engine.Step();
				break;
			case "wait":
				float seconds;
				// The invariant culture makes "0.5" parse the same way under any locale.
				if (!float.TryParse(argument, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "wait SECONDS\n";
				Engine.Run(seconds);
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				return "commands: tap NAME, key NAME, wait SECONDS, quit\n";
		}
		// A new scene gets its first frame, so its Start methods have run.
		if (loaded) Engine.Step();
		return Show();
	}

	/// <summary>
	/// Returns the matching component of the first object in ActiveObjects order that has one, or
	/// null when none does.
	/// </summary>
	public static T First<T>() where T : Component
	{
		foreach (GameObject go in Engine.ActiveObjects())
			if (go.GetComponent<T>() != null) return go.GetComponent<T>();
		return null;
	}

	/// <summary>
	/// Only objects with an EventManager count as buttons, so a label with the same name is never
	/// returned.
	/// </summary>
	static GameObject Find(string name)
	{
		foreach (GameObject go in Engine.ActiveObjects())
			if (go.name == name && go.GetComponent<EventManager>() != null) return go;
		return null;
	}

	public static string Show()
	{
		var labels = new List<string>();
		var buttons = new List<string>();
		var music = new List<string>();
		foreach (GameObject go in Engine.ActiveObjects())
		{
			if (go.name.EndsWith("Music")) music.Add(go.name);
			UILabel label = go.GetComponent<UILabel>();
			// Line breaks become spaces so each label stays on its report line. Empty labels are
			// left out.
			if (label != null && label.text != "") labels.Add(label.text.Replace("\n", " "));
			UICheckbox box = go.GetComponent<UICheckbox>();
			if (go.GetComponent<EventManager>() != null) buttons.Add(go.name + (box == null ? "" : box.startsChecked ? "[on]" : "[off]"));
		}
		var text = new StringBuilder();
		text.AppendLine("scene: " + Engine.sceneName + (Engine.quit ? " (quit)" : ""));
		text.AppendLine("labels: " + string.Join(" | ", labels));
		text.AppendLine("buttons: " + string.Join(" ", buttons));
		text.AppendLine("sound: volume " + AudioListener.volume + ", music " + (music.Count > 0 ? string.Join(" ", music) : "off"));
		LevelListManager list = LevelListManager.instance;
		if (Engine.sceneName == "LevelList" && list != null)
			text.AppendLine(string.Format("list: page {0} (pages at x {1:0}), map marker at {2}", list.currentPage, list.levelPages.transform.localPosition.x, First<PlayerMiniMap>().transform.localPosition));
		GameManager game = GameManager.instance;
		if (Engine.sceneName != "LevelList" && game != null && GameManager.player != null)
		{
			Player player = GameManager.player;
			// Placeholder {8} puts speed before the optional paused, game over and Grinch suffixes
			// {5} to {7}.
			text.AppendLine(string.Format("run: candies {0}, delivered {1}, chimney hits {2}, misses {3}, gifts left {4}, speed {8}{5}{6}{7}",
				game.numOfCandies, game.numOfGiftsSent, game.numOfChimneyHits, game.numOfMisses, game.totalGifts,
				game.isGamePaused ? ", paused" : "", game.isGameover ? ", game over" : "", game.isGrinchChasing ? ", Grinch chasing" : "", game.speed));
			text.AppendLine(string.Format("player: health {0}, position {1}{2}", player.health, player.transform.localPosition, player.isShieldActive ? ", shield" : ""));
			if (GameManager.staticGrinch != null) text.AppendLine("Grinch: position " + GameManager.staticGrinch.transform.localPosition);
		}
		return text.ToString();
	}
}
