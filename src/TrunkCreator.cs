using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sends logs down its river row, one each interval, from the row's upstream edge.
/// </summary>
public class TrunkCreator : MonoBehaviour
{
	public RowCubeInfo rowInfo;
	public List<TrunkBehaviour> trunks = new List<TrunkBehaviour>();
	public float interval;

	private float timer;

	void Update()
	{
		timer -= Time.deltaTime;
		if(timer > 0)
			return;

		timer = interval;
		TrunkBehaviour trunk = PoolManager.Spawn("trunk").GetComponent<TrunkBehaviour>();
		float x = rowInfo.direction == 1 ? -3 : TerrainBuilder.instance.maxColumns + 2;
		trunk.transform.position = new Vector3(x, 0, transform.position.z);
		trunk.SetValues(rowInfo.direction, TerrainBuilder.instance.trunksVelocityOverPlayTime.Evaluate(Time.time), this);
		trunks.Add(trunk);
	}

	public void DeleteFromList(TrunkBehaviour trunk)
	{
		trunks.Remove(trunk);
	}

	/// <summary>
	/// The creator goes back with its row, and its logs still afloat go back with it.
	/// </summary>
	void OnDisable()
	{
		foreach(TrunkBehaviour trunk in trunks)
		{
			trunk.BeforeRecycle(false);
		}
		trunks.Clear();
		timer = 0;
	}
}
