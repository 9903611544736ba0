/*
 * Spawns pooled clones by prefab name. Spawn finds the prefab in prefabs and takes the first item
 * of that name's pool marked inPool; when none is free, it clones the prefab and adds the clone to
 * the pool. PoolItem.Recycle and RecicleAll hand items back by setting inPool and deactivating
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One pool per prefab, named as the prefab. Items go back with PoolItem.Recycle and are reused.
/// </summary>
public class PoolManager : MonoBehaviour
{
	public static PoolManager instance;

	public List<GameObject> prefabs = new List<GameObject>();

	private Dictionary<string, List<PoolItem>> pools = new Dictionary<string, List<PoolItem>>();

	void Awake()
	{
		instance = this;
	}

	public static PoolItem Spawn(string name)
	{
		GameObject prefab = instance.prefabs.Find(p => p.name == name);
		if(prefab == null)
		{
			Debug.LogWarning("No existe el pool " + name);
			return null;
		}

		List<PoolItem> pool;
		if(!instance.pools.TryGetValue(name, out pool))
		{
			pool = new List<PoolItem>();
			instance.pools[name] = pool;
		}

		PoolItem item = pool.Find(p => p.inPool);
		if(item == null)
		{
			// Prefabs are inactive, so the clone stays asleep until the SetActive call below wakes
			// it.
			item = Instantiate(prefab).GetComponent<PoolItem>();
			pool.Add(item);
		}

		item.inPool = false;
		item.gameObject.SetActive(true);
		return item;
	}

	public static void RecicleAll()
	{
		foreach(List<PoolItem> pool in instance.pools.Values)
		{
			foreach(PoolItem item in pool)
			{
				item.Recycle();
			}
		}
	}
}
