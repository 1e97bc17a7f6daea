/*
 * Sends a named message to a target object on mouse down, with an int argument when havePara is
 * set.
 */
using UnityEngine;

public class ClickOBJ : MonoBehaviour {
	public GameObject tgmsg;
	public string theMSG;
	public int attachPara;
	public bool havePara;

	void OnMouseDown()
	{
		if(!havePara)
		{
			tgmsg.SendMessage(theMSG);
		}
		else
		{
			tgmsg.SendMessage(theMSG, attachPara);
		}
	}
}
