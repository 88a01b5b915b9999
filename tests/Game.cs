using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start program's scenes, driven by its own commands; each test begins with no saved prefs.
public static class Game
{
	public static string Play(params string[] commands)
	{
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.Start();
		return Then(commands);
	}

	public static string Then(params string[] commands)
	{
		string shown = Host.Show();
		foreach (string command in commands) shown = Host.Do(command);
		return shown;
	}
}
