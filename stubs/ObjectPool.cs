// Replacement for the object-pool script whose extension methods camerascript calls: CreatePool makes
// inactive copies of a template, and Spawn hands out a free one, or a new copy when none is free.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static void CreatePool(this GameObject prefab, int count)
	{
		var pool = pools[prefab] = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			var copy = (GameObject)GameObject.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation);
			copy.SetActive(false);
			pool.Add(copy);
		}
	}

	public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
	{
		var pool = pools[prefab];
		var copy = pool.Find(o => !o.activeSelf);
		if (copy == null)
		{
			copy = (GameObject)GameObject.Instantiate(prefab, position, rotation);
			pool.Add(copy);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(true);
		return copy;
	}
}
