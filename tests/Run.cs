using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example as a player would: a new player's data folder, then typed commands.
public static class Run {
	public static string data;

	public static string start(params string[] commands)
	{
		data = Path.Combine(Path.GetTempPath(), "zombie-test-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
		Game.paced = false;
		Game.boot();
		return play(commands);
	}

	public static string play(params string[] commands)
	{
		string screen = null;
		foreach(string c in commands)
		{
			screen = Game.command(c);
		}
		return screen;
	}

	public static GameObject find(string name)
	{
		return Game.find(name);
	}

	public static string level()
	{
		return Engine.levels[Engine.loaded].Key;
	}

	// The test song saved as downloaded song id.
	public static void haveSong(int id)
	{
		Directory.CreateDirectory(data + "/downloadsongs");
		File.Copy("data/song.mp3", data + "/downloadsongs/b" + id + ".mp3");
	}
}
