using System;
using UnityEngine;

// Starts the game in the level list and plays it from standard input, one command a line.
public static class Program
{
	public static void Main()
	{
		PlayerPrefs.UseFile("PlayerPrefs.txt");
		Host.Start();
		Console.Write(Host.Show());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Host.Do(line));
	}
}
