using UnityEngine;
using System.Collections.Generic;

public class ZombieManager : MonoBehaviour
{
	public static ZombieManager instance;

	public List<ZombieBehaviour> currentZombies = new List<ZombieBehaviour>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Walks backwards, since RemoveZombie takes each zombie out of currentZombies.
	/// </summary>
	public void RecycleZombies()
	{
		for(int i = currentZombies.Count - 1; i >= 0; i--)
		{
			currentZombies[i].RemoveZombie();
		}
	}
}
