using UnityEngine;

/// <summary>
/// One cube of a row: its place in cubeList, its flow direction and what stands on it.
/// </summary>
public class CubeObjectInfo : MonoBehaviour
{
	public enum cubeStates
	{
		free,
		obstacle
	}

	public cubeStates state;
	public int rowIndex;
	public int columnIndex;
	public int direction;
	public TerrainBuilder.terrainPartTypes terrainPartType;

	public GameObject objeto;
	public PoolItem diamond;

	/// <summary>
	/// Cubes are pooled, so a reused cube starts with nothing on it.
	/// </summary>
	public void OnCreated()
	{
		objeto = null;
		diamond = null;
	}

	/// <summary>
	/// Hands the diamond back; state is left for RecycleRow, which reads it next.
	/// </summary>
	public void Recycle()
	{
		if(diamond != null)
			diamond.Recycle();
	}
}
