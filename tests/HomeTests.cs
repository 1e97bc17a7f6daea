/*
 * Covers the main menu: the first-run language choice and its persistence, difficulty selection
 * copying that level's settings into CommonStats and routing to the tutorial or Play level, escape
 * backing out before quitting, the sign-in log for leaderboards and achievements, the menu
 * zombie's sprite sheet and the label colour. Application.Quit followed by Game.boot restarts on
 * the same data folder, so the next boot must skip the language screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HomeTests {
	[Fact]
	public void firstStartAsksLanguageThenSavedOneSkipsIt_ClickObjSendsWithAndWithoutParameter()
	{
		Run.start();
		Assert.NotNull(Run.find("ChooseLanguage"));
		Assert.Null(Run.find("Menu"));
		Run.play("click TiengViet");
		Assert.Equal(1, MySettings.langChoose);
		Assert.NotNull(Run.find("Menu"));
		Run.play("click OptionsButton");
		Assert.NotNull(Run.find("Options"));
		Run.play("click OptionEnglish");
		Assert.Null(Run.find("Options"));
		Assert.Equal(0, MySettings.langChoose);
		Application.Quit();
		Game.boot();
		Assert.Null(Run.find("ChooseLanguage"));
		Assert.NotNull(Run.find("Menu"));
	}

	[Fact]
	public void startGamePicksDifficultyTutorialFirstThenPlay_EscapeBacksOutThenQuits()
	{
		Run.start("click English", "click Start");
		Assert.NotNull(Run.find("Difficulty"));
		Assert.Null(Run.find("Menu"));
		Run.play("key escape");
		Assert.Null(Run.find("Difficulty"));
		Assert.NotNull(Run.find("Menu"));
		// From Difficulty, escape only returns to the menu and does not quit.
		Assert.False(Engine.quit);
		Run.play("click Start", "click Hell");
		Assert.Equal(MySettings.speedRun_hell, CommonStats.speedRun);
		Assert.Equal(MySettings.bossAnswerTime_hell, CommonStats.bossAnswerTime);
		Assert.Equal(MySettings.ldb_hell, CommonStats.leaderboardid);
		Assert.Equal("HowTo", Run.level());
		// Marking the tutorial as seen makes the next difficulty choice go straight to Play.
		PlayerPrefs.SetInt("firstTimePlay", 1);
		Application.Quit();
		Game.boot();
		Run.play("click Start", "click Hard");
		Assert.Equal(MySettings.bestScoreKey_hard, CommonStats.bestScoreKey);
		Assert.Equal("Play", Run.level());
		Game.boot();
		// Escape on the menu itself quits.
		Run.play("key escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void leaderboardsAndAchievementsSignInOnceThroughPlayGames()
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured across both clicks; signing in must be logged only once
		// before the two screens.
		Console.SetOut(log);
		Run.start("click English", "click Leaderboards", "click Achievements");
		Console.SetOut(console);
		Assert.Equal("Play Games: signed in\nPlay Games: leaderboards screen\nPlay Games: achievements screen\n", log.ToString());
	}

	[Fact]
	public void zombieModelSpriteSheetFollowsTime()
	{
		Run.start("click English", "wait 0.5");
		Material m = Run.find("ZombieModel").GetComponent<Renderer>().material;
		// The frame follows Time.time times 10, modulo 4; at 0.53 seconds that is 5 mod 4 = 1, so
		// the expected offset x is 0.25 in a texture cut into quarter cells.
		int frame = (int)(Time.time * 10) % 4;
		Assert.Equal(new Vector2(frame * 0.25f, 0.75f), m.mainTextureOffset);
		Assert.Equal(new Vector2(0.25f, 0.25f), m.mainTextureScale);
	}

	[Fact]
	public void labelTakesItsColour()
	{
		Run.start();
		GameObject label = Run.find("Label");
		Assert.Equal(label.GetComponent<GUIText_Color>().labelColor, label.GetComponent<GUIText>().material.color);
	}
}
