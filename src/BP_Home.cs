/*
 * Runs the song-download screen. Start makes the download folder and calls checkTheList, which
 * marks each song item as playable or needing download by whether its mp3 exists. An item's pick
 * either starts runTheDownload through letDownloadThis or stores the song index and loads the play
 * scene. During a download, Update grows the progress bar and blocks Escape. A finished download
 * writes the file and rebuilds the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class BP_Home : MonoBehaviour {
	public GameObject[] songItems;
	public GameObject _Loading, _theList, _Download;
	private string saveFolder;
	private string fileNameSuffix = ".mp3";
	private bool takingDownload = false, completeDownload = false;
	public Text dStatus;
	public RectTransform dProgress;
	public GameObject dClose;
	private WWW connection;

	/// <summary>
	/// Index p here is the same index checkTheList gives song item p, and the saved file is named
	/// b{p}.mp3.
	/// </summary>
	private string[] dLinks = {
		"http://songs.example/hotlink/b0.mp3",
		"http://songs.example/hotlink/b1.mp3",
		"http://songs.example/hotlink/b2.mp3",
		"http://songs.example/hotlink/b3.mp3",
		"http://songs.example/hotlink/b4.mp3",
		"http://songs.example/hotlink/b5.mp3",
		"http://songs.example/hotlink/b6.mp3",
		"http://songs.example/hotlink/b7.mp3",
		"http://songs.example/hotlink/b8.mp3"
	};
	void Start () {
		//make the music folder
		saveFolder = Application.persistentDataPath + "/downloadsongs/";
		// Created once, so later File.Exists and WriteAllBytes calls have a folder to use.
		if(!Directory.Exists(saveFolder))
		{
			Directory.CreateDirectory(saveFolder);
		}
		checkTheList();
	}

	public void checkTheList()
	{
		_Download.SetActive(false);
		takingDownload = false;
		_Loading.SetActive(true);
		// Each slot index becomes the item's myID, which later selects dLinks[myID].
		for(int p = 0; p < songItems.Length; p++)
		{
			//check file
			string checkPath = saveFolder + "b" + p.ToString() + fileNameSuffix;
			bool needDownload = true;
			if(File.Exists(checkPath))
			{
				needDownload = false;
			}
			songItems[p].GetComponent<BP_Item>().myID = p;
			songItems[p].GetComponent<BP_Item>().SetMeUp(needDownload);
		}
		_Loading.SetActive(false);
		_theList.SetActive(true);
	}
	//same for all downloadable item
	public void letDownloadThis(int code)
	{
		_theList.SetActive(false);
		_Download.SetActive(true);
		takingDownload = true;
		completeDownload = false;
		// Resets the bar to zero width. Update then sets the width from connection.progress.
		dProgress.sizeDelta = new Vector2(0.0f, 20);
		dStatus.text = "downloading";
		dClose.SetActive(false);
		// The coroutine assigns connection before its first yield, so Update can read progress
		// from the next frame on.
		StartCoroutine(runTheDownload(code));
	}

	public void playThisSong(int code)
	{
		_theList.SetActive(false);
		_Loading.SetActive(true);
		PlayerPrefs.SetInt("BEAT_SONGPICK", code);
		Application.LoadLevel("BeatPlay");
	}

	IEnumerator runTheDownload(int id)
	{
		string theLink = dLinks[id];
		connection = new WWW(theLink);
		// Keeps the screen awake only while the request is pending, then restores the system
		// setting.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		yield return connection;
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		takingDownload = false;
		if(connection.error != null)
		{
			dStatus.text = "lỗi kết nối mạng";
			dClose.SetActive(true);
		}
		else
		{
			completeDownload = true;
			string filePath = saveFolder + "b" + id.ToString() + fileNameSuffix;
			// Written to the same path checkTheList tests, so the item flips to playable on the
			// re-check.
			File.WriteAllBytes(filePath, connection.bytes);
			//check again
			checkTheList();
		}
		connection.Dispose();
	}
	void Update ()
	{
		// Escape returns to scene 0 only when no download is running.
		if(takingDownload == false)
		{
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel(0);
			}
		}
		if(takingDownload)
		{
			// Progress runs from 0 to 1, so the bar spans 0 to 720 units wide; at 0.5 it is 360.
			dProgress.sizeDelta = new Vector2(connection.progress * 720.0f, 20);
			if(connection.error != null)
			{
				dStatus.text = "lỗi kết nối mạng";
				dClose.SetActive(true);
			}
			else
			{
				if(completeDownload)
				{
					takingDownload = false;
					checkTheList();
				}
			}
		}
	}
}
