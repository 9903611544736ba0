using UnityEngine;

public class PoolItem : MonoBehaviour
{
	public Transform trans;

	/// <summary>
	/// True while the item is back in its pool, ready to be spawned again.
	/// </summary>
	public bool inPool;

	void Awake()
	{
		trans = transform;
	}

	public void Recycle()
	{
		if(inPool)
			return;

		inPool = true;
		trans.parent = PoolManager.instance.transform;
		gameObject.SetActive(false);
	}
}
