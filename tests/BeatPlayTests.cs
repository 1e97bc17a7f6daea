/*
 * Plays song 3 in beat mode through the UI and checks zombie placement from its beat map, tapping,
 * scoring and combo, pausing, stars and the best score across runs. load supplies song 3 as
 * downloaded and picks it. running lists the live zombies under the Zombies lanes. playToEnd steps
 * single frames, counts each zombie once as it enters the pad zone, and lets a filter on that
 * arrival number decide whether to tap its lane. Results are read back from the Score and Best
 * texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BeatPlayTests {
	// Song 3 downloaded, then picked from the list and loaded.
	private static void load()
	{
		Run.start("click English");
		Run.haveSong(3);
		Run.play("click BeatMode", "wait 0.1", "click Song3", "wait 0.1");
	}

	private static string text(string name)
	{
		return Run.find(name).GetComponent<Text>().text;
	}

	private static List<GameObject> running()
	{
		Transform lanes = Run.find("Zombies").transform;
		// A killed zombie is moved under Pool, so parenting directly under Zombies leaves out
		// killed and inactive ones.
		return Engine.scene.Where(g => g.tag == "Zombie" && g.activeInHierarchy && g.transform.parent == lanes).ToList();
	}

	private static void tapLaneOf(GameObject zombie)
	{
		float x = zombie.transform.position.x;
		// The lane comes from x: below -0.5 taps Left, above 0.5 taps Right, otherwise Middle; x =
		// -1.3 taps TapLeft, and 0 taps TapMiddle.
		Run.play("tap Tap" + (x < -0.5f ? "Left" : x > 0.5f ? "Right" : "Middle"));
	}

	// Frames to the song's end, tapping the pad of each zombie that reaches one when kill allows its
	// number in arrival order.
	private static void playToEnd(Func<int, bool> kill)
	{
		int arrived = 0;
		// Holds the zombies now within 0.3 of z = 0, so each arrival is counted once; a zombie
		// leaves the set when it moves away, so a later return counts as a new arrival.
		HashSet<GameObject> onPad = new HashSet<GameObject>();
		for(int f = 0; f < 1000 && Run.find("GameOver") == null; f++)
		{
			foreach(GameObject z in running())
			{
				bool near = Math.Abs(z.transform.position.z) < 0.3f;
				// The && order matters: arrived advances only for a new arrival, and the first
				// arrival passes 0 to kill.
				if(near && onPad.Add(z) && kill(arrived++)) tapLaneOf(z);
				if(!near) onPad.Remove(z);
			}
			// One frame per step, for at most 1000 frames or until GameOver appears.
			Game.run(1);
		}
	}

	// On a device whose culture writes decimals with a comma.
	[Fact]
	public void loadingReadsTheBeatMapPlacesTwentyZombiesThenShowsReady()
	{
		CultureInfo was = CultureInfo.CurrentCulture;
		// A culture that writes decimals with a comma would misread the beat map if parsing
		// followed the current culture; finally restores the old culture even if load throws.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { load(); }
		finally { CultureInfo.CurrentCulture = was; }
		Assert.NotNull(Run.find("Pregame"));
		Assert.Null(Run.find("Loading"));
		Assert.InRange(Run.find("BeatControl").GetComponent<AudioSource>().clip.length, 12, 12.2f);
		List<GameObject> zombies = Engine.scene.Where(g => g.tag == "Zombie").ToList();
		Assert.Equal(20, zombies.Count);
		for(int z = 0; z < 20; z++)
		{
			// Beat z of b3time is at 1 + 0.5 z seconds: 5 units a second for it and the 2-second delay.
			Assert.Equal(-5 * (2 + 1 + 0.5f * z), zombies[z].transform.position.z, 3);
			Assert.Contains(zombies[z].transform.position.x, new float[] { -1.3f, 0, 1.3f });
			// Consecutive zombies never share a lane.
			if(z > 0) Assert.NotEqual(zombies[z - 1].transform.position.x, zombies[z].transform.position.x);
		}
	}

	[Fact]
	public void tapKillsTheZombieOnThePadAndScores_MissResetsCombo_TitleTypesIn()
	{
		load();
		Run.play("click Play");
		string title = Run.find("BeatControl").GetComponent<BP_SongName>().theName;
		Run.play("wait 0.5");
		// While the title types in, the text is a strict, non-empty prefix of the full name.
		Assert.InRange(text("SongName").Length, 1, title.Length - 1);
		Assert.StartsWith(text("SongName"), title);
		Run.play("wait 0.5");
		Assert.Equal(title, text("SongName"));
		Run.play("wait 2");
		// With the 2-second delay and the first beat at 1 second, exactly one zombie is on the pad
		// 3 seconds after Play.
		GameObject first = running().Single(z => Math.Abs(z.transform.position.z) < 0.3f);
		tapLaneOf(first);
		Assert.Equal("Pool", first.transform.parent.gameObject.name);
		Assert.True(first.GetComponent<Animation>().IsPlaying(CommonStats.animFall[0]));
		Assert.NotNull(Run.find("Blood(Clone)"));
		// Ten kills, the eleventh zombie missed, then the last ten kills (the last on beat 20) count
		// from combo 1 again: 9 x 4 + 6, twice.
		playToEnd(n => n != 9);
		Assert.Equal("KỶ LỤC MỚI: 84", text("Score"));
	}

	[Fact]
	public void escapePausesAndResumeGoesOnWhereItStopped()
	{
		load();
		Run.play("click Play", "wait 4");
		float width = Run.find("Progress").GetComponent<RectTransform>().sizeDelta.x;
		Run.play("key escape");
		Assert.NotNull(Run.find("Pause"));
		// While paused, the lanes are hidden and the music is stopped.
		Assert.Null(Run.find("Zombies"));
		Assert.False(Run.find("BeatControl").GetComponent<AudioSource>().isPlaying);
		Run.play("wait 2", "click Resume");
		Assert.Null(Run.find("Pause"));
		Assert.NotNull(Run.find("Zombies"));
		// Two paused seconds must not advance the progress bar beyond a small margin.
		Assert.InRange(Run.find("Progress").GetComponent<RectTransform>().sizeDelta.x, width, width + 10);
	}

	[Fact]
	public void songEndGivesStarsByHitsAndKeepsBestScoreAcrossRuns_RetryAndQuit()
	{
		load();
		Run.play("click Play");
		playToEnd(n => n < 8);
		// Eight kills, all below the first combo step: 8 x 4 = 32.
		Assert.Equal("KỶ LỤC MỚI: 32", text("Score"));
		Assert.Equal("", text("Best"));
		Assert.NotNull(Run.find("Star1"));
		Assert.Null(Run.find("Star2"));
		Run.play("click Retry", "wait 0.1");
		Assert.Null(Run.find("GameOver"));
		Assert.NotNull(Run.find("Pregame"));
		// Rebooting without Run.start keeps the same data folder, so the best score from the
		// previous run carries over.
		Game.boot();
		Run.play("click BeatMode", "wait 0.1", "click Song3", "wait 0.1", "click Play");
		playToEnd(n => true);
		Assert.Equal("KỶ LỤC MỚI: 108", text("Score"));
		Assert.Equal("kỷ lục cũ: 32", text("Best"));
		Assert.NotNull(Run.find("Star3"));
		Run.play("click Retry", "wait 0.1", "click Play");
		playToEnd(n => n < 11);
		// Eleven kills give 9 x 4 + 2 x 6 = 48, which is below the best of 108, so the text
		// switches and Best shows the old record.
		Assert.Equal("THÀNH TÍCH: 48", text("Score"));
		Assert.Equal("kỷ lục: 108", text("Best"));
		Assert.NotNull(Run.find("Star2"));
		Assert.Null(Run.find("Star3"));
		Run.play("click Quit");
		Assert.Equal("BeatHome", Run.level());
	}

	[Fact]
	public void comboRaisesThePointsOfAHitInSteps()
	{
		load();
		Run.play("click Play");
		BP_Control control = Run.find("BeatControl").GetComponent<BP_Control>();
		for(int hit = 0; hit < 125; hit++)
		{
			control.gainScore();
		}
		// Waiting 16 seconds runs past the 12-second clip, so the song ends and the score is
		// shown.
		Run.play("wait 16");
		// 9 x 4, 20 x 6, 30 x 8, 30 x 10, 30 x 12, 6 x 14
		Assert.Equal("KỶ LỤC MỚI: 1140", text("Score"));
	}
}
