/*
 * Covers the how-to-play pages, the gesture demo line and the ExpDraw trail. Paging past page 3
 * sets firstTimePlay and returns Home when the tutorial was opened from the menu, or goes on to
 * Play when it was reached through Start and a difficulty. Each Run.start begins from a new data
 * folder, so Start reaches the tutorial again. ExpDraw is tested on its own pen object to check
 * that points are added only between startDraw and endDraw.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests {
	private static string title()
	{
		return Run.find("Title").GetComponent<Text>().text;
	}

	[Fact]
	public void tutorialPagesToItsEndThenMenuOrPlay_EscapeBack()
	{
		Run.start("click English", "click Tutorial", "wait 0.1");
		Assert.Equal("How To Play 1 / 3", title());
		Assert.NotNull(Run.find("Hint1"));
		Run.play("click Next");
		Assert.Equal("How To Play 2 / 3", title());
		Assert.NotNull(Run.find("Page2"));
		Assert.NotNull(Run.find("Hint2"));
		Assert.Null(Run.find("Page1"));
		// From page 2, one Next reaches page 3 and the second leaves it.
		Run.play("click Next", "click Next");
		Assert.Equal(1, PlayerPrefs.GetInt("firstTimePlay"));
		Assert.Equal("Home", Run.level());
		Run.start("click English", "click Start", "click Easy", "wait 0.1", "click Next", "click Next", "click Next");
		Assert.Equal("Play", Run.level());
		Run.start("click English", "click Tutorial", "wait 0.1", "key escape");
		Assert.Equal("Home", Run.level());
	}

	[Fact]
	public void gestureIsDrawnOnePointEachAddTime()
	{
		Run.start("click English", "click Tutorial", "wait 0.1");
		LineRenderer line = Run.find("Gesture").GetComponent<LineRenderer>();
		int count = line.positionCount;
		// 0.6 seconds must add three points, one every 0.2 seconds.
		Run.play("wait 0.6");
		Assert.Equal(count + 3, line.positionCount);
		// Screen points (260, 900) and (320, 960) through the camera at (0, 0), 128 pixels a unit, x
		// mirrored, the first point anchored on the object at (0, 1).
		Assert.Equal(new Vector3(1.5625f, 1, 0), line.GetPosition(0));
		Assert.Equal(new Vector3(1.09375f, 1.46875f, 0), line.GetPosition(1));
		Run.play("wait 3");
		// The gesture stops growing at 10 points.
		Assert.Equal(10, line.positionCount);
	}

	[Fact]
	public void trailFollowsItsObjectBetweenStartAndEnd()
	{
		Run.start();
		GameObject pen = new GameObject("Pen");
		LineRenderer line = pen.AddComponent<LineRenderer>();
		ExpDraw draw = pen.AddComponent<ExpDraw>();
		Run.play("wait 0.1");
		draw.startDraw();
		pen.transform.position = new Vector3(1, 2, 0);
		Run.play("wait 0.1");
		pen.transform.position = new Vector3(2, 2, 0);
		Run.play("wait 0.1");
		// Two moved frames give six points, with the pen's two positions at indices 2 and 3.
		Assert.Equal(6, line.positionCount);
		Assert.Equal(new Vector3(1, 2, 0), line.GetPosition(2));
		Assert.Equal(new Vector3(2, 2, 0), line.GetPosition(3));
		draw.endDraw();
		Run.play("wait 0.1");
		// After endDraw, further frames add no points.
		Assert.Equal(6, line.positionCount);
		draw.startDraw();
		Run.play("wait 0.1");
		// A new startDraw drops the old trail and starts again from three points.
		Assert.Equal(3, line.positionCount);
	}
}
