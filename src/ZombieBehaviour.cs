/*
 * RemoveZombie drops the zombie from ZombieManager's list, then returns it to its pool.
 */
using UnityEngine;

public class ZombieBehaviour : MonoBehaviour
{
	public CubeObjectInfo currentBlockInfo;
	public TrunkPartBehaviour currentTrunkPart;

	public void RemoveZombie()
	{
		ZombieManager.instance.currentZombies.Remove(this);
		GetComponent<PoolItem>().Recycle();
	}
}
