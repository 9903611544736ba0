/*
 * Describes one ground piece spanning totalRows consecutive rows and tracks it through its life.
 * TerrainBuilder creates it, spawns its pooled piece and then calls Configure, which sets numRows
 * and, for gardens, adds trees or a house beside the board. As rows of cells are built, builtRows
 * rises until the builder moves on to the next part. As rows are recycled, the builder lowers
 * numRows and calls RecyclePart when it reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TerrainPart
{	
	public TerrainBuilder.terrainPartTypes terrainPartType;
	public int totalRows;
	public int numRows;
	public int builtRows;
	public int buildingRows;
	public bool hasBuilding;
	public bool waitingForRecycle;
	public float buildZ;
	public GameObject objectReference;

	public List<Transform> terrainPartDetails;

	public TerrainPart()
	{
		builtRows = 0;
		terrainPartDetails = new List<Transform>();

	}

	public void Configure()
	{
		numRows = totalRows;


		if(terrainPartType == TerrainBuilder.terrainPartTypes.river)
		{
	
		}
		else if(terrainPartType == TerrainBuilder.terrainPartTypes.road)
		{
	
		}
		else if(terrainPartType == TerrainBuilder.terrainPartTypes.garden)
		{
			// Configure runs after TerrainBuilder has advanced lastBuildZ past this part, so
			// lastBuildZ - 1 is the garden's last row and trees walk back down from it: a 3-row
			// garden at z 40 fills rows 42, 41 and 40.
			int arbolZ = TerrainBuilder.instance.lastBuildZ - 1;
			bool constuyoEnGarden = false;

			// Each side has five tree slots per row, each filled with chance 0.15. A 4-row garden
			// gets one house, on the left with chance 0.5 and otherwise on the right, with trees
			// on the other side.
			if(totalRows == 4 && Random.value > 0.5f)
			{
				constuyoEnGarden = true;
				Transform casaTransformP1 = PoolManager.Spawn("casaCampo").trans;
				casaTransformP1.position = new Vector3(-3.5f, 0.5f, buildZ + 1.7f);
				casaTransformP1.eulerAngles = new Vector3(0,90,0);
				// Houses go to the builder's buildings list, while trees go to terrainPartDetails
				// and are recycled with the part.
				TerrainBuilder.instance.buildings.Add(casaTransformP1.gameObject);
			}
			else
			{
				for(int zz = 0; zz < totalRows; zz++)
				{				
					for(int j = 0; j < 5; j++)
					{
						if(Random.value > 0.85f)
						{
							PoolItem arbol = PoolManager.Spawn("obstacle");

							arbol.trans.localScale = Vector3.one;
							arbol.trans.position = new Vector3(-j-1, 0.5f, arbolZ);

							terrainPartDetails.Add(arbol.trans);

							arbol.GetComponent<RandomMeshComponent>().RandomizeMesh(terrainPartType);
						}
					}
					arbolZ --;
				}
			}


			if(totalRows == 4 && constuyoEnGarden == false)
			{
				Transform casaTransformP2 = PoolManager.Spawn("casaCampo").trans;
				casaTransformP2.position = new Vector3(11.8f, 0.5f, buildZ+1.7f);
				casaTransformP2.eulerAngles = new Vector3(0,90,0);

				TerrainBuilder.instance.buildings.Add(casaTransformP2.gameObject);
			}
			else
			{
				arbolZ = TerrainBuilder.instance.lastBuildZ - 1;

				for(int zz = 0; zz < totalRows; zz++)
				{	
					for(int j = 0; j < 5; j++)
					{
						if(Random.value > 0.85f)
						{
							PoolItem arbol = PoolManager.Spawn("obstacle");

							arbol.trans.localScale = Vector3.one;

							arbol.trans.position = new Vector3(j + TerrainBuilder.instance.maxColumns, 0.5f, arbolZ);

							terrainPartDetails.Add(arbol.trans);

							arbol.GetComponent<RandomMeshComponent>().RandomizeMesh(terrainPartType);
						}
					}
					arbolZ --;
				}
			}
		}
    }

	/// <summary>
	/// Called by CreateNewRow for each row filled from this part; the rise in builtRows is what
	/// makes the builder move on once it reaches totalRows.
	/// </summary>
	public void OnRespectiveRowCreated(RowCubeInfo rowInfo)
	{
		terrainPartType = rowInfo.tpType;
		builtRows ++;
        rowInfo.ConfigureRow(this);
    }
		
	/// <summary>
	/// Returns every detail and the ground piece to the pool; each must carry a PoolItem component.
	/// </summary>
	public void RecyclePart()
	{
		foreach(Transform tr in terrainPartDetails)
		{
			tr.GetComponent<PoolItem>().Recycle();
		}
		
		objectReference.GetComponent<PoolItem>().Recycle();
	}

	public void RecycleNow()
	{

	}
}
