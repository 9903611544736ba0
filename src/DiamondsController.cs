using UnityEngine;

public class DiamondsController : MonoBehaviour
{
	public static DiamondsController instance;

	public float diamondsPercent;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Rows that are not rivers get, with chance diamondsPercent, a diamond on a random cube.
	/// </summary>
	public void OnNewLineCreated(RowCubeInfo row)
	{
		if(row.tpType == TerrainBuilder.terrainPartTypes.river || Random.value >= diamondsPercent)
			return;

		CubeObjectInfo ci = row.rowCubesList[Random.Range(0, row.rowCubesList.Count)];
		PoolItem diamond = PoolManager.Spawn("diamond");
		diamond.trans.position = ci.transform.position + Vector3.up * 0.5f;
		diamond.trans.parent = ci.transform;
		ci.diamond = diamond;
	}
}
