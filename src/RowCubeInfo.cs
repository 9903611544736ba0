using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RowCubeInfo
{
	public int direction = 1;
	public TerrainBuilder.terrainPartTypes tpType;
	public List<CubeObjectInfo> rowCubesList = new List<CubeObjectInfo>();

	/// <summary>
	/// Vehicle creator of the row; these rows hold no vehicles, so it stays null.
	/// </summary>
	public GameObject vc;
	public TrunkCreator tc;

	/// <summary>
	/// Street and garden rows get obstacles on cubes with no diamond; a river row gets a trunk
	/// creator.
	/// </summary>
	public void ConfigureRow(TerrainPart part)
	{
		if(tpType == TerrainBuilder.terrainPartTypes.street || tpType == TerrainBuilder.terrainPartTypes.garden)
		{
			foreach(CubeObjectInfo ci in rowCubesList)
			{
				if(ci.diamond == null && Random.value < TerrainBuilder.instance.treesPercent)
				{
					PoolItem obstacle = PoolManager.Spawn("obstacle");
					obstacle.trans.position = ci.transform.position + Vector3.up * 0.5f;
					obstacle.trans.parent = ci.transform;
					obstacle.GetComponent<RandomMeshComponent>().RandomizeMesh(tpType);

					ci.state = CubeObjectInfo.cubeStates.obstacle;
					ci.objeto = obstacle.gameObject;
				}
			}
		}
		else if(tpType == TerrainBuilder.terrainPartTypes.river)
		{
			tc = PoolManager.Spawn("trunkCreator").GetComponent<TrunkCreator>();
			tc.transform.position = new Vector3(0, 0, rowCubesList[0].transform.position.z);
			tc.rowInfo = this;
		}
	}
}
