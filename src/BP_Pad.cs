/*
 * Hit zone for one lane. It holds the first zombie that enters its trigger. A tap kills that
 * zombie, spawns blood and scores. If the zombie leaves untapped, it counts as a miss.
 */
using UnityEngine;

public class BP_Pad : MonoBehaviour {
	public GameObject bloodFX;

	private GameObject aZom;
	private string zTag = "Zombie";

	public BP_Control bControl;

	void OnTriggerEnter(Collider other)
	{
		GameObject entered = other.gameObject;
		if(entered.tag == zTag)
		{
			// While one zombie is held, others that enter are ignored.
			if(aZom == null) aZom = entered;
		}
	}

	public void whenClick()
	{
		if(aZom != null)
		{
			Vector3 fxPosi = transform.position;
			fxPosi.y += 0.1f;
			GameObject genfx = CFX_SpawnSystem.GetNextObject(bloodFX, false);
			genfx.transform.position = fxPosi;
			genfx.SetActive(true);
			aZom.GetComponent<BP_Zom>().iDie(true);
			// Cleared after a kill, so the dying zombie's later trigger exit does not also count
			// as a miss.
			aZom = null;
			bControl.gainScore();
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(aZom == other.gameObject)
		{
			aZom.GetComponent<BP_Zom>().iDie(false);
			aZom = null;
			bControl.onMiss();
		}
	}
}
