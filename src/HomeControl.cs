/*
 * Main menu. It restores or asks for a language, loads a difficulty preset into CommonStats, and
 * opens the play, tutorial or beat scenes. The first game always goes through the tutorial. Escape
 * quits from the menu or backs out of difficulty picking, tracked by myState.
 */
using UnityEngine;
using GooglePlayGames;

public class HomeControl : MonoBehaviour {
	public enum homeState
	{
		Idle,
		Picking
	}
	private homeState myState;

	public GameObject _Loading, _BTGroup, _ChooseLang;
	public GameObject zomModel, _Difficulty, _Options, _btOPT;

	public LDBandACHI ldb;

	public homeBanner _AD;
	private string scnPlay = "Play", scnHow = "HowTo";
	private string firstPlayKey = "firstTimePlay", langSave = "LanguageSaveKey";

	void Awake()
	{
		//gpg
		if(Application.platform == RuntimePlatform.Android)
		{
			// Play Games activation runs only on Android.
			PlayGamesPlatform.Activate ();
		}
		// The time scale is reset here.
		Time.timeScale = 1.0f;
	}

	void Start () {
		myState = homeState.Idle;
		_btOPT.SetActive(false);
		_Difficulty.SetActive(false);

		// Without a saved language, the chooser shows and the menu waits for pickALang.
		if(PlayerPrefs.HasKey(langSave))
		{
			MySettings.langChoose = PlayerPrefs.GetInt(langSave);
			showMainMenu();
		}
		else
		{
			_ChooseLang.SetActive(true);
		}
	}

	private void showMainMenu()
	{
		if(!zomModel.activeSelf)
		{
			zomModel.SetActive(true);
		}
		_btOPT.SetActive(true);
		_BTGroup.SetActive(true);
	}

	public void showOptions()
	{
		_Options.SetActive(true);
	}

	public void pickALang(int id)
	{
		// Saved, so later launches skip the chooser.
		PlayerPrefs.SetInt(langSave, id);
		MySettings.langChoose = id;
		_Options.SetActive(false);
		_ChooseLang.SetActive(false);
		showMainMenu();
	}

	public void clickDiffi(int diffi)
	{
		_Difficulty.SetActive(false);
		//easy
		if(diffi == 0)
		{
			CommonStats.rateOfWave = MySettings.rateOfWave_easy;
			CommonStats.waveMinMax = MySettings.waveMinMax_easy;
			CommonStats.speedNormal = MySettings.speedNormal_easy;
			CommonStats.speedScare = MySettings.speedScare_easy;
			CommonStats.speedRun = MySettings.speedRun_easy;
			CommonStats.delayBetween = MySettings.delayBetween_easy;
			CommonStats.speedRateLevel = MySettings.speedRateLevel_easy;
			CommonStats.bossColor = MySettings.bossColor_easy;
			CommonStats.bossAnswerTime = MySettings.bossAnswerTime_easy;
			CommonStats.leaderboardid = MySettings.ldb_easy;
			CommonStats.bestScoreKey = MySettings.bestScoreKey_easy;
		}
		//hard
		else if(diffi == 1)
		{
			CommonStats.rateOfWave = MySettings.rateOfWave_hard;
			CommonStats.waveMinMax = MySettings.waveMinMax_hard;
			CommonStats.speedNormal = MySettings.speedNormal_hard;
			CommonStats.speedScare = MySettings.speedScare_hard;
			CommonStats.speedRun = MySettings.speedRun_hard;
			CommonStats.delayBetween = MySettings.delayBetween_hard;
			CommonStats.speedRateLevel = MySettings.speedRateLevel_hard;
			CommonStats.bossColor = MySettings.bossColor_hard;
			CommonStats.bossAnswerTime = MySettings.bossAnswerTime_hard;
			CommonStats.leaderboardid = MySettings.ldb_hard;
			CommonStats.bestScoreKey = MySettings.bestScoreKey_hard;
		}
		//hell
		else if(diffi == 2)
		{
			CommonStats.rateOfWave = MySettings.rateOfWave_hell;
			CommonStats.waveMinMax = MySettings.waveMinMax_hell;
			CommonStats.speedNormal = MySettings.speedNormal_hell;
			CommonStats.speedScare = MySettings.speedScare_hell;
			CommonStats.speedRun = MySettings.speedRun_hell;
			CommonStats.delayBetween = MySettings.delayBetween_hell;
			CommonStats.speedRateLevel = MySettings.speedRateLevel_hell;
			CommonStats.bossColor = MySettings.bossColor_hell;
			CommonStats.bossAnswerTime = MySettings.bossAnswerTime_hell;
			CommonStats.leaderboardid = MySettings.ldb_hell;
			CommonStats.bestScoreKey = MySettings.bestScoreKey_hell;
		}
		// HowTo sets this key when its last page is passed. Until then the player goes through the
		// tutorial, and howAndPlay tells HowTo to continue into Play.
		if(PlayerPrefs.HasKey(firstPlayKey))
		{
			Application.LoadLevel(scnPlay);
		}
		else
		{
			MySettings.howAndPlay = true;
			_Options.SetActive(false);
			_BTGroup.SetActive(false);
			_Loading.SetActive(true);
			Application.LoadLevel(scnHow);
		}
		_AD.onDestroy();
		_Loading.SetActive(true);
	}

	public void showHowTo()
	{
		_AD.onDestroy();
		_Options.SetActive(false);
		_BTGroup.SetActive(false);
		// False makes HowTo return to scene 0 rather than start a game.
		MySettings.howAndPlay = false;
		_Loading.SetActive(true);
		Application.LoadLevel(scnHow);
	}

	public void clickStartGame()
	{
		_BTGroup.SetActive(false);
		// Picking makes Escape close the difficulty panel instead of quitting.
		myState = homeState.Picking;
		_Difficulty.SetActive(true);
	}

	public void clickLeader()
	{
		ldb.showTheLeaderBoard();
	}

	public void clickAchi()
	{
		ldb.showAchievement();
	}
	//beat
	public void clickBeat()
	{
		_AD.onDestroy();
		Application.LoadLevel("BeatHome");
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(myState == homeState.Idle)
			{
				Application.Quit();
			}
			else if(myState == homeState.Picking)
			{
				_Difficulty.SetActive(false);
				showMainMenu();
				myState = homeState.Idle;
			}
		}
	}
}
