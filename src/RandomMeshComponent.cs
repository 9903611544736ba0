/*
 * Picks a random mesh for the model child: gardenMeshes on garden rows, streetMeshes on every
 * other type, and one mesh for both filter and collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomMeshComponent : MonoBehaviour
{
	public List<Mesh> streetMeshes;
	public List<Mesh> gardenMeshes;

	/// <summary>
	/// The model child's filter and collider.
	/// </summary>
	public MeshFilter mFilter;
	public MeshCollider mCol;

	public void RandomizeMesh(TerrainBuilder.terrainPartTypes type)
	{
		List<Mesh> meshes = type == TerrainBuilder.terrainPartTypes.garden ? gardenMeshes : streetMeshes;
		Mesh mesh = meshes[Random.Range(0, meshes.Count)];

		mFilter.sharedMesh = mesh;
		mCol.sharedMesh = mesh;
	}
}
