/*
 * Pages through the tutorial panels in _HT. The first tip overlay shows on page one and the second
 * on page two. Past the last page it records that the tutorial was seen and loads Play or the main
 * scene, according to MySettings.howAndPlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowTo : MonoBehaviour {
	public GameObject _Loading, _TuTo0, _TuTo1;
	public GameObject[] _HT;
	public Text title;

	private int count;
	private string scnPlay = "Play";
	private string firstPlayKey = "firstTimePlay";
	void Start () {
		_HT[0].SetActive(true);
		_TuTo0.SetActive(true);
		title.text = "How To Play 1 / " + _HT.Length.ToString();
	}

	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			_Loading.SetActive(true);
			Application.LoadLevel(0);
		}
	}

	public void clickNext()
	{
		_HT[count].SetActive(false);
		_TuTo0.SetActive(false);
		_TuTo1.SetActive(false);
		// Example with 3 pages: count 1 shows the second tip and the title "How To Play 2 / 3".
		// When count reaches 3, the tutorial ends.
		count++;
		if(count == 1)
		{
			_TuTo1.SetActive(true);
		}
		if(count >= _HT.Length)
		{
			if(!PlayerPrefs.HasKey(firstPlayKey))
			{
				// Sets the key HomeControl checks to skip the tutorial before later games.
				PlayerPrefs.SetInt(firstPlayKey, 1);
			}
			_Loading.SetActive(true);
			if(MySettings.howAndPlay)
			{
				Application.LoadLevel(scnPlay);
			}
			else
			{
				Application.LoadLevel(0);
			}
		}
		else
		{
			_HT[count].SetActive(true);
			title.text = "How To Play " + (count+1).ToString() + " / " + _HT.Length.ToString();
		}
	}
}
