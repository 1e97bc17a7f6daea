/*
 * Shows the picked song's title in a popup. It types the title out over half the given time, keeps
 * it visible a further quarter, then hides it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class BP_SongName : MonoBehaviour {
	public string theName;
	public GameObject UIName;
	public Text txtName;

	public void callToShow(float dlTime)
	{
		string[] songNames = {
			"Gạt đi nước mắt - Noo Phước Thịnh",
			"Hold me tonight - Noo Phước Thịnh",
			"Thật bất ngờ - Trúc Nhân",
			"Một nhà - Da Lab",
			"D.C.M.A - Tóc Tiên",
			"Thu cuối - Hằng Binh Boong",
			"Morphine - Âu Bảo Ngân",
			"Rời - Trung Quân",
			"My Everything - Giang Hồng Ngọc"
		};
		int songPick = PlayerPrefs.GetInt("BEAT_SONGPICK");
		// The stored index must be 0 to 8 to match the nine entries.
		theName = songNames[songPick];
		txtName.text = string.Empty;
		StartCoroutine(takeTheShow(dlTime));
	}

	IEnumerator takeTheShow(float delayTime)
	{
		// Example: dlTime 4 types for 2 s, holds for 1 s, and hides at 3 s.
		float typingTime = delayTime / 2.0f;
		float visiMoreTime = delayTime / 4.0f;
		UIName.SetActive(true);
		txtName.DOText(theName, typingTime, true, ScrambleMode.None, null);
		yield return new WaitForSeconds(typingTime + visiMoreTime);
		UIName.SetActive(false);
	}
}
