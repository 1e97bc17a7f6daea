// Stand-in for homeBanner, the menu's ad banner (an ad service is not rebuilt here): onDestroy takes
// the banner away.
using UnityEngine;

public class homeBanner : MonoBehaviour {
	public void onDestroy()
	{
		gameObject.SetActive(false);
	}
}
