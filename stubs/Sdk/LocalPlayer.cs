// Part of the phone SDK stand-ins: the one local player (profile and friends) that Kakao and Facebook sign-in answer as.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

internal class LocalPlayer
{
	public const string FileName = "LocalPlayer.txt";
	public readonly Dictionary<string, string> values = new Dictionary<string, string>();
	public readonly List<string[]> friends = new List<string[]>();

	/// <summary>Reads LocalPlayer.txt from the Player's data folder if present, else from the program's folder.</summary>
	public static LocalPlayer Load()
	{
		LocalPlayer player = new LocalPlayer();
		string path = Path.Combine(Application.persistentDataPath ?? string.Empty, FileName);
		if (!File.Exists(path))
			path = Path.Combine(AppContext.BaseDirectory, FileName);
		if (!File.Exists(path))
			return player;
		foreach (string line in File.ReadAllLines(path))
		{
			if (line.Trim().Length == 0 || line.StartsWith("#"))
				continue;
			string[] cells = line.Split(',');
			if (cells[0] == "friend")
				player.friends.Add(cells);
			else
				player.values[cells[0]] = cells.Length > 1 ? cells[1] : string.Empty;
		}
		return player;
	}

	public string Get(string key)
	{
		string value;
		return values.TryGetValue(key, out value) ? value : string.Empty;
	}
}
