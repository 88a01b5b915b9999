using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start program's scenes, driven by its own commands; each test begins with only the
// saved prefs it names ("key=value").
public static class Game
{
	public static void Start(params string[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (string pref in prefs) PlayerPrefs.SetString(pref.Split('=')[0], pref.Split('=')[1]);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.Start();
	}

	public static string Then(params string[] commands)
	{
		string shown = Host.Show();
		foreach (string command in commands) shown = Host.Do(command);
		return shown;
	}

	public static string Play(params string[] commands)
	{
		Start();
		return Then(commands);
	}

	// Starts level 1 with the given prefs and plays the commands.
	public static string Level(string[] prefs, params string[] commands)
	{
		Start(prefs);
		Then("tap SelectLevel1", "tap PlayLevel");
		return Then(commands);
	}

	public static string Prefs(string key) { return PlayerPrefs.GetString(key, "none"); }
}
