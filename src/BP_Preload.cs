/*
 * Builds a beat level from the picked song index. It reads one beat time per line from a text
 * resource and derives the zombie speed from the distance and the travel time. It fills a pool of
 * 20 zombies placed back along the track by their beat times, then loads the downloaded mp3 and
 * tells BP_Control it is ready. When a zombie dies, it is reused for the next beat until the beats
 * run out.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

public class BP_Preload : MonoBehaviour {
	private float[] theBeat;
	private int poolAmount = 20;
	public GameObject[] theZom;
	public GameObject[] thePool;
	public GameObject _ContainPool;
	private int orderToAppear, lastLane;
	public float timeToReachOrb, firstOrbPosi, padZ;
	public float delayToStart, moveSpeed;

	public void letSetUp()
	{
		int songPick = PlayerPrefs.GetInt("BEAT_SONGPICK");
		string theFile = "beat/b" + songPick.ToString() + "time";
		TextAsset beatAsset = Resources.Load(theFile) as TextAsset;
		//catch the beat
		ArrayList customBeat = new ArrayList();
		using(StringReader reader = new StringReader(beatAsset.text))
		{
			string currentLine;
			while((currentLine = reader.ReadLine()) != null)
			{
				customBeat.Add(currentLine);
			}
		}
		theBeat = new float[customBeat.Count];
		for(int cb = 0; cb < customBeat.Count; cb++)
		{
			// Lines that fail to parse leave 0 in that slot; times are read with a dot for decimals on any device.
			float.TryParse((string)customBeat[cb], NumberStyles.Float, CultureInfo.InvariantCulture, out theBeat[cb]);
		}
		//calculate move speed
		float totalDist = firstOrbPosi - padZ;
		// Example: firstOrbPosi 12, padZ 2 and timeToReachOrb 2 give a speed of 5 units per
		// second. This must be computed before creatZombies, because placement uses it.
		moveSpeed = totalDist / timeToReachOrb;
		thePool = new GameObject[poolAmount];
		// The first poolAmount beats are taken by the initial pool, so recycling starts at this
		// index.
		orderToAppear = poolAmount;
		//gen zombies
		creatZombies();
		string savePath = Application.persistentDataPath + "/downloadsongs/";
		string fileName = savePath + "b" + songPick.ToString() + ".mp3";
		StartCoroutine(loadTheMusic(fileName));
	}

	IEnumerator loadTheMusic(string fileName)
	{
		WWW www = new WWW("file://" + fileName);
		yield return www;
		GetComponent<AudioSource>().clip = www.GetAudioClipCompressed(false, AudioType.MPEG);
		GetComponent<AudioSource>().volume = 1.0f;
		GetComponent<AudioSource>().spatialBlend = 0.0f;
		GetComponent<BP_Control>().onReady();
	}

	private void creatZombies()
	{
		//zombie random
		for(int sz = 0; sz < poolAmount; sz++)
		{
			int zEntry = UnityEngine.Random.Range(0,theZom.Length);
			// thePositionForZ reads theBeat[sz], so the beat file needs at least poolAmount lines.
			thePool[sz] = (GameObject)Instantiate(theZom[zEntry], thePositionForZ(sz), Quaternion.identity);
			thePool[sz].transform.parent = GetComponent<BP_Control>()._ContainZom.transform;
			thePool[sz].GetComponent<BP_Zom>().pControl = GetComponent<BP_Preload>();
			thePool[sz].GetComponent<BP_Zom>().heyYou();
			thePool[sz].name = "Zombie";
		}
		GetComponent<BP_Control>().moveSpeed = moveSpeed;
	}

	public void whenAZombieDie(GameObject thatZom)
	{
		// orderToAppear still advances past the last beat, so zombies that die after that stay
		// inactive.
		if(orderToAppear < theBeat.Length)
		{
			thatZom.GetComponent<BP_Zom>().heyYou();
			thatZom.transform.parent = GetComponent<BP_Control>()._ContainZom.transform;
			thatZom.transform.localPosition = thePositionForZ(orderToAppear);
			thatZom.SetActive(true);
		}
		//next Zom
		orderToAppear++;
	}

	private Vector3 thePositionForZ(int orderInBeat)
	{
		//differrent
		float[] sidePosition = {-1.3f, 0.0f, 1.3f};
		// Example: speed 5, delayToStart 2, beat 1.5 and padZ 1 give z = -(5 * 3.5 + 1) = -18.5.
		float zPosi = 0 - (moveSpeed * (delayToStart + theBeat[orderInBeat]) + padZ);
		List<int> lanes = new List<int>();
		for(int pl = 0; pl < sidePosition.Length; pl++)
		{
			lanes.Add(pl);
		}
		//remove from list
		if(orderInBeat > 0)
		{
			// Example: beats 3.0 and 3.4 are 0.4 apart, so the previous lane is dropped and the
			// pick comes from the two other lanes. lastLane holds the lane of the most recent
			// call, whichever beat that was.
			if(theBeat[orderInBeat] - theBeat[orderInBeat - 1] <= 0.6f)
			{
				lanes.Remove(lastLane);
			}
		}
		lastLane = lanes[UnityEngine.Random.Range(0,lanes.Count)];
		return new Vector3(sidePosition[lastLane], 0.0f, zPosi);
	}
}
