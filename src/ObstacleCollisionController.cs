/*
 * On collision, if this object shows the named mesh instance, it marks the grandparent cube free,
 * spawns a pooled fountain effect above it and swaps in the replacement mesh.
 */
using UnityEngine;

public class ObstacleCollisionController : MonoBehaviour {
	public string meshDestroyName;
	public Mesh bocaIncendiosRota;

	void OnCollisionEnter(Collision col){
		if(GetComponent<MeshFilter>().mesh.name == "cfz_boca_incendios Instance"){
			transform.parent.parent.GetComponent<CubeObjectInfo>().state = CubeObjectInfo.cubeStates.free;
			Transform t = PoolManager.Spawn("fountainEffect").trans;
			t.position = transform.parent.parent.position + (Vector3.up*0.5f);
			GetComponent<MeshFilter>().mesh = bocaIncendiosRota;
			// The parent's collider takes the same mesh so later collisions match the swapped
			// shape.
			transform.parent.GetComponent<RandomMeshComponent>().mCol.sharedMesh = GetComponent<MeshFilter>().mesh;

		}
	}		
}
