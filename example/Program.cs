using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part, played here in Unity's place: starts level 0, turns typed lines into input, runs
/// the frames and prints what the screen shows after each line.
/// </summary>
public static class Game {
	// Frames paced in real time, like a running game; the tests run them unpaced unless they wait on
	// a transfer.
	public static bool paced;

	public static void Main(string[] args)
	{
		if(args.Length == 3 && args[0] == "songhost")
		{
			SongHost.start(args[1], int.Parse(args[2]));
			Console.WriteLine("song host on 127.0.0.1:" + args[2] + ", serving " + args[1]);
			Thread.Sleep(Timeout.Infinite);
		}
		paced = true;
		Console.WriteLine(boot());
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine(command(line));
		}
		if(!Engine.quit)
		{
			Application.Quit();
		}
	}

	// A new run: PlayerPrefs read again from their file, level 0 loaded and its first frame run.
	public static string boot()
	{
		Engine.levels = Levels.all();
		Engine.quit = false;
		PlayerPrefs.reset();
		Engine.load(0);
		run(1);
		return screen();
	}

	public static string command(string line)
	{
		string[] word = line.Trim().Split(' ', 2);
		GameObject target = word.Length > 1 ? find(word[1]) : null;
		if(word[0] == "click" && target != null)
		{
			Engine.clicks.Add(target);
			run(1);
		}
		else if(word[0] == "tap" && target != null)
		{
			// A touch on the object's screen point, which Unity also turns into a click on it.
			Input.now = new Touch[] { new Touch { position = Camera.main.WorldToScreenPoint(target.transform.position), phase = TouchPhase.Began } };
			Engine.clicks.Add(target);
			run(1);
		}
		else if(word[0] == "key" && Enum.TryParse(word.Last(), true, out KeyCode key))
		{
			Input.down = key;
			run(1);
			Input.up = key;
			run(1);
		}
		else if(word[0] == "wait" && float.TryParse(word.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			run((int)Math.Round(seconds / Engine.step));
		}
		else
		{
			return "? " + line + " (click NAME, tap NAME, key escape, wait SECONDS; NAME an object on screen)";
		}
		return screen();
	}

	public static void run(int frames)
	{
		for(int f = 0; f < frames && !Engine.quit; f++)
		{
			Engine.frame();
			if(paced)
			{
				Thread.Sleep((int)(Engine.step * 1000));
			}
		}
	}

	public static GameObject find(string name)
	{
		return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	// The level, the clock, then each active object with its text, bar width, line points or place.
	public static string screen()
	{
		if(Engine.quit)
		{
			return "(quit)";
		}
		List<string> shown = new List<string>();
		foreach(GameObject g in Engine.scene.Where(g => g.activeInHierarchy))
		{
			string s = g.name;
			if(g.GetComponent<Text>() != null) s += " \"" + g.GetComponent<Text>().text + "\"";
			if(g.GetComponent<GUIText>() != null) s += " \"" + g.GetComponent<GUIText>().text + "\"";
			if(g.GetComponent<RectTransform>() != null && g.GetComponent<Text>() == null) s += " [" + g.GetComponent<RectTransform>().sizeDelta.x.ToString("0", CultureInfo.InvariantCulture) + "]";
			if(g.GetComponent<LineRenderer>() != null) s += " <" + g.GetComponent<LineRenderer>().positionCount + " points>";
			if(g.tag == "Zombie") s += " at x " + g.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + " z " + g.transform.position.z.ToString("0.0", CultureInfo.InvariantCulture);
			shown.Add(s);
		}
		return Engine.levels[Engine.loaded].Key + " " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s: " + string.Join(", ", shown);
	}
}
