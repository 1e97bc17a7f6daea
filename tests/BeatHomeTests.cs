/*
 * Checks the beat-mode song list: which songs count as downloaded and playable, a download served
 * by a local song host with a progress bar, and the error shown when nothing listens. HttpClient's
 * default proxy is pointed at the host, so the game's requests reach it. waitFor steps real-time
 * frames until a named object appears and samples the Bar width along the way, so a test can prove
 * progress was drawn partway rather than only at the end.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BeatHomeTests {
	// Frames in real time until the object shows, for at most ten seconds; tells whether the bar was
	// seen partway on the way.
	private static bool waitFor(string name)
	{
		// Run.start leaves pacing off, and the download runs over a real socket, so waits must let
		// real time pass.
		Game.paced = true;
		bool partway = false;
		for(int i = 0; i < 100 && Run.find(name) == null; i++)
		{
			Run.play("wait 0.1");
			float width = Run.find("Bar") == null ? 0 : Run.find("Bar").GetComponent<RectTransform>().sizeDelta.x;
			// Only a width strictly between 0 and 720 counts, so a missing, empty or full bar is
			// no proof of progress; a width of 360 would set the flag.
			partway |= width > 0 && width < 720;
		}
		return partway;
	}

	[Fact]
	public void songListMarksDownloadedSongsPlayable()
	{
		Run.start("click English");
		Run.haveSong(4);
		Run.play("click BeatMode", "wait 0.1");
		Assert.Null(Run.find("DownloadIcon4"));
		Assert.NotNull(Run.find("DownloadIcon0"));
		Assert.Equal(new Color(1, 1, 1, 1), Run.find("Song4").GetComponent<Image>().color);
	}

	[Fact]
	public void songDownloadsFromTheSongHostWithProgressThenPlays()
	{
		string songs = Directory.CreateTempSubdirectory().FullName;
		File.Copy("data/song.mp3", songs + "/b1.mp3");
		// Port 0 lets the system pick a free port, which LocalEndpoint then reports for the proxy
		// address.
		TcpListener host = SongHost.start(songs, 0);
		HttpClient.DefaultProxy = new WebProxy("http://" + host.LocalEndpoint);
		// Escape pressed while downloading must leave the player on BeatHome with no Close button
		// shown.
		Run.start("click English", "click BeatMode", "wait 0.1", "click Song1", "key escape");
		Assert.Equal("BeatHome", Run.level());
		Assert.Null(Run.find("Close"));
		bool partway = waitFor("SongList");
		host.Stop();
		Assert.True(partway);
		Assert.Equal(File.ReadAllBytes("data/song.mp3"), File.ReadAllBytes(Run.data + "/downloadsongs/b1.mp3"));
		Assert.Null(Run.find("DownloadIcon1"));
		Run.play("click Song1");
		Assert.Equal("BeatPlay", Run.level());
		Assert.Equal(1, PlayerPrefs.GetInt("BEAT_SONGPICK"));
	}

	[Fact]
	public void noHostShowsNetworkErrorAndWritesNothing()
	{
		// Starting and stopping the listener yields a loopback port on which nothing listens, so
		// the proxied connection fails.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		closed.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://" + closed.LocalEndpoint);
		Run.start("click English", "click BeatMode", "wait 0.1", "click Song0");
		waitFor("Close");
		Assert.Equal("lỗi kết nối mạng", Run.find("Status").GetComponent<Text>().text);
		// A failed download must leave no partial file behind.
		Assert.False(File.Exists(Run.data + "/downloadsongs/b0.mp3"));
		Run.play("click Close");
		Assert.NotNull(Run.find("DownloadIcon0"));
		Run.play("key escape");
		Assert.Equal("Home", Run.level());
	}
}
