/*
 * Zombie body and death handling. heyYou gives it a random skin and a varied run cycle each time
 * it is spawned or reused. iDie plays a fall when killed, then deactivates it and hands it back to
 * BP_Preload for reuse.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class BP_Zom : MonoBehaviour {
	public Texture[] myTexture;
	public Renderer myBodyRender;
	private Animation anim;
	public BP_Preload pControl;

	public void heyYou () {
		myBodyRender.material.mainTexture = myTexture[Random.Range(0, myTexture.Length)];

		anim = GetComponent<Animation>();
		// Speed from 0.85 to 1.15 and a start offset up to 0.5 s vary each zombie's run animation.
		anim["run"].speed = Random.Range(0.85f, 1.15f);
		anim["run"].time = Random.Range(0.0f, 0.5f);
		anim.Play("run");
	}

	public void iDie(bool killed)
	{
		StartCoroutine(takeDie(killed));
	}

	IEnumerator takeDie(bool killed)
	{
		if(killed)
		{
			// Moving it under the pool container takes it off the zombie track while it falls.
			transform.parent = pControl._ContainPool.transform;
			anim.CrossFade(CommonStats.animFall[0]);
			// Lifts 0.3 and moves back 1.0 over the fall duration. The wait lasts the same length,
			// so deactivation comes after the tween.
			Vector3 fallPosi = transform.position;
			fallPosi.y += 0.3f;
			fallPosi.z -= 1.0f;
			transform.DOMove(fallPosi, CommonStats.duraFall[0]);
			yield return new WaitForSeconds(CommonStats.duraFall[0]);
		}
		gameObject.SetActive(false);
		pControl.whenAZombieDie(gameObject);
	}
}
