using UnityEngine;

/// <summary>
/// One part of a log; currentCube is the river cube under it, null off the playfield.
/// </summary>
public class TrunkPartBehaviour : MonoBehaviour
{
	public int rowIndex;
	public bool exploded;
	public TrunkBehaviour parentBehaviour;
	public int localIndex;
	public CubeObjectInfo currentCube;

	void Update()
	{
		RowCubeInfo row = parentBehaviour.tCreator.rowInfo;
		int column = Mathf.RoundToInt(transform.position.x);
		currentCube = column >= 0 && column < row.rowCubesList.Count ? row.rowCubesList[column] : null;
	}
}
