/*
 * Forwards touches that begin over this object's 2D collider to its pad as a tap.
 */
using UnityEngine;

public class BP_Tap : MonoBehaviour {
	private float distanceForClick = 0.2f;

	public BP_Pad myPad;

	void Update () {
		if(Input.touchCount > 0)
		{
			for(int t = 0; t < Input.touchCount; t++)
			{
				// Each touch is projected to world space at depth 0.2 before the point test.
				Vector3 worldPosi = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(t).position.x, Input.GetTouch(t).position.y, distanceForClick));
				if(gameObject.GetComponent<Collider2D>() == Physics2D.OverlapPoint(worldPosi))
				{
					if(Input.touches[t].phase == TouchPhase.Began)
					{
						onTap();
					}
					// The loop stops at the first touch over this object, even if that touch did
					// not just begin.
					break;
				}
			}
		}
	}

	void onTap()
	{
		Debug.Log("ONTAP");
		myPad.whenClick();
	}
}
