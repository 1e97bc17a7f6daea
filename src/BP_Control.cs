/*
 * Drives one round of a rhythm game. Start shows the loading screen and asks BP_Preload to set up,
 * and onReady swaps it for the pregame screen. clickStart shows the play objects, schedules the
 * song after the preload delay and sets playing. Update then moves _ContainZom, grows the progress
 * bar and ends the round one second after the clip finishes. gainScore and onMiss keep the tap
 * counters, which theGameEnd turns into stars and a best score stored per song in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class BP_Control : MonoBehaviour {
    public GameObject _Pregame;
    public GameObject _Loading;
    public GameObject _ContainPad;
    public GameObject _ContainZom;
    public GameObject _Pause;
    public GameObject _PlayUI;
    public GameObject _GameOver;
    public GameObject _PreExam;
    public GameObject _ContainTap;

    /// <summary>
    /// Gates all of Update's work; pausing and the game end clear it.
    /// </summary>
    bool playing = false;
    public float moveSpeed;
    /// <summary>
    /// The Time.time at which the song begins; onResume pushes it forward by the paused span so
    /// elapsed time skips the pause.
    /// </summary>
    public float startSongTime;
    public float pauseTime;
    public Vector3 vtMove;

    /// <summary>
    /// combo resets on a miss, while totalTap counts both hits and misses and feeds the star tiers.
    /// </summary>
    int theScore = 0, combo = 0, successTap = 0, totalTap = 0;
    public RectTransform progress;

    public GameObject _ContainStar;
    public GameObject[] theStars;
    public Text txtScore, txtBest;

    void Start() {
        // Restores normal time scale so deltaTime movement and the WaitForSeconds delay run at
        // full speed.
        Time.timeScale = 1;
        // hide
        _ContainPad.SetActive(false);
        _ContainTap.SetActive(false);
        _ContainZom.SetActive(false);
        _Pregame.SetActive(false);
        // load
        _Loading.SetActive(true);

        // 1200 is the full bar width that Update scales elapsed time against.
        progress.sizeDelta = new Vector2(1200, 10);

        GetComponent<BP_Preload>().letSetUp();
    }

    public void onReady() {
        _Pregame.SetActive(true);
        _PreExam.SetActive(true);
        _Loading.SetActive(false);
    }

    public void clickStart() {
        vtMove = new Vector3(0.0f, 0.0f, moveSpeed);
        _ContainPad.SetActive(true);
        _ContainTap.SetActive(true);
        _ContainZom.SetActive(true);
        _Pregame.SetActive(false);
        _PreExam.SetActive(false);
        
        _PlayUI.SetActive(true);

        float delay = GetComponent<BP_Preload>().delayToStart;
        // Set in the future so the progress bar and the pause window count from the real song
        // start, not from the click.
        startSongTime = Time.time + delay;
        StartCoroutine(toPlaySong(delay));

        GetComponent<BP_SongName>().callToShow(delay);

        playing = true;
    }

    IEnumerator toPlaySong(float delay) {
        yield return new WaitForSeconds(delay);
        GetComponent<AudioSource>().Play();
    }

	// Update is called once per frame
	void Update () {
        if (playing) {
            // let moving
            _ContainZom.transform.Translate(vtMove * Time.deltaTime);
            // progress bar
            if (Time.time < startSongTime + GetComponent<AudioSource>().clip.length) {
                // Scales elapsed time to the bar: with a 120 s clip, 30 s in gives a width of 30 *
                // 1200 / 120 = 300.
                progress.sizeDelta = new Vector2((Time.time - startSongTime) * 1200 / GetComponent<AudioSource>().clip.length, 10);

                if (Input.GetKeyDown(KeyCode.Escape)) {
                    onPause();
                }
            }
            // stop playing
            if (Time.time >= startSongTime + GetComponent<AudioSource>().clip.length + 1) {
                playing = false;
                theGameEnd();
            }
        }
	}

    public void onPause() {
        // just pause when in play time
        if (Time.time <= startSongTime + GetComponent<AudioSource>().clip.length && Time.time > startSongTime) {
            // pause
            GetComponent<AudioSource>().Pause();
            playing = false;
            // hide
            _ContainPad.SetActive(false);
            _ContainTap.SetActive(false);
            _ContainZom.SetActive(false);

            _PlayUI.SetActive(false);
            // show
            _Pause.SetActive(true);

            pauseTime = Time.time;
        }
    }

    public void onResume() {
        // Example: a start of 10 paused at 40 and resumed at 55 becomes 25, so elapsed time is
        // again 30.
        startSongTime = startSongTime + Time.time - pauseTime;
        _Pause.SetActive(false);

        _ContainPad.SetActive(true);
        _ContainTap.SetActive(true);
        _ContainZom.SetActive(true);

        _PlayUI.SetActive(true);

        GetComponent<AudioSource>().Play();
        playing = true;
    }


    public void gainScore() {
        successTap++; combo++; totalTap++;
        int multi = 1, base_score=0;

        // Combo tiers: under 10 gives 1, 10–29 gives 2, up to 120 and over giving 6.
        if (combo >= 10 && combo < 30)
            multi = 2;
        else if (combo >= 30 && combo < 60)
            multi = 3;
        else if (combo >= 60 && combo < 90)
            multi = 4;
        else if (combo >= 90 && combo < 120)
            multi = 5;
        else if (combo >= 120)
            multi = 6;

        // A hit is worth 4 below combo 10, 6 from combo 10, and 14 from combo 120.
        base_score = 2 + 2 * multi;
        theScore += base_score;
    }


    public void onMiss() {
        combo = 0;
        totalTap++;
    }

    void theGameEnd() {
        GetComponent<AudioSource>().Stop();
        playing = false;
        // hide
        _ContainPad.SetActive(false);
        _ContainTap.SetActive(false);
        _ContainZom.SetActive(false);
        _PlayUI.SetActive(false);
        // show
        if (successTap > 0 && successTap < totalTap / 2) {
            theStars[0].transform.position = new Vector3(0.0f, 1.5f, 0.0f);
            theStars[0].SetActive(true);

        }
        if (successTap >= totalTap / 2 && successTap < (totalTap*2) / 3) {
            theStars[0].transform.position = new Vector3(0.4f, 1.4f, 0.0f);
            theStars[0].SetActive(true);
            theStars[1].transform.position = new Vector3(-0.4f, 1.4f, 0.0f);
            theStars[1].SetActive(true);
        }
        if (successTap >= (totalTap * 2) / 3) {
            theStars[0].transform.position = new Vector3(0.6f, 1.4f, 0.0f);
            theStars[0].SetActive(true);
            theStars[1].transform.position = new Vector3(0.0f, 1.5f, 0.0f);
            theStars[1].SetActive(true);
            theStars[2].transform.position = new Vector3(-0.6f, 1.4f, 0.0f);
            theStars[2].SetActive(true);
        }
        _ContainStar.SetActive(true);



        txtScore.text = "KỶ LỤC MỚI: " + theScore;

        // The best score is keyed by the song index stored under BEAT_SONGPICK.
        string keyBest = "BEST_SCORE_" + PlayerPrefs.GetInt("BEAT_SONGPICK").ToString();
        bool noRecord = true; int bestscore = 0;

        // A missing key or a stored 0 both count as no record yet.
        if (PlayerPrefs.HasKey(keyBest)) {
            bestscore = PlayerPrefs.GetInt(keyBest);
            if (bestscore > 0)
                noRecord = false;
        }

        // The first result is stored with no best shown, a new best shows the old one, and
        // otherwise the stored best is shown.
        if (noRecord) {
            PlayerPrefs.SetInt(keyBest, theScore);
            txtBest.text = string.Empty;
        }
        else if (theScore > bestscore) {
            txtBest.text = "kỷ lục cũ: " +bestscore;
            PlayerPrefs.SetInt(keyBest, theScore);
        }
        else {
            txtScore.text = "THÀNH TÍCH: " + theScore;
            txtBest.text = "kỷ lục: " + bestscore;
        }

        PlayerPrefs.Save();

        _GameOver.SetActive(true);
    }

    public void clickQuit() {
        Application.LoadLevel("BeatHome");
    }

    public void clickRetry() {
        // Reloading the current scene resets every counter and flag for a retry.
        Application.LoadLevel(Application.loadedLevel);
    }

}
