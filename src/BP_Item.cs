/*
 * One row of the song list, which shows whether its song must be downloaded and sends a pick to
 * BP_Home as either a download or a play.
 */
using UnityEngine;
using UnityEngine.UI;

public class BP_Item : MonoBehaviour {
	public int myID;
	public Text songName;
	private bool notAvailable = true;
	public Image dIcon;
	public BP_Home hControl;
	public Color[] dsColor;

	public void SetMeUp(bool needDownload)
	{
		// Remembered so that pickMe routes the tap the same way the row is drawn.
		notAvailable = needDownload;
		if(needDownload)
		{
			// The narrower name box (410 versus 480) leaves room for the download icon shown next.
			songName.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(410, 150);
			dIcon.gameObject.SetActive(true);
			GetComponent<Image>().color = dsColor[0];
		}
		else
		{
			songName.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(480, 150);
			dIcon.gameObject.SetActive(false);
			GetComponent<Image>().color = dsColor[1];
		}
	}

	public void pickMe()
	{
		if(notAvailable)
		{
			hControl.letDownloadThis(myID);
		}
		else
		{
			hControl.playThisSong(myID);
		}
	}
}
