// Stand-in for CFX_SpawnSystem (the effects pack's object pool): hands out pooled copies of a prefab,
// in turn, from a pool of three copies a prefab.
using System.Collections.Generic;
using UnityEngine;

public class CFX_SpawnSystem {
	private static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();
	private static int poolSize = 3;

	public static GameObject GetNextObject(GameObject sourceObj, bool activateObject)
	{
		if(!pools.TryGetValue(sourceObj, out List<GameObject> pool))
		{
			pools[sourceObj] = pool = new List<GameObject>();
		}
		GameObject next;
		if(pool.Count < poolSize)
		{
			next = (GameObject)Object.Instantiate(sourceObj, sourceObj.transform.position, Quaternion.identity);
		}
		else
		{
			next = pool[0];
			pool.RemoveAt(0);
		}
		pool.Add(next);
		next.SetActive(activateObject);
		return next;
	}
}
