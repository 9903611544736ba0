/*
 * Empty collision-stay handler; it has no effect when Unity calls it.
 */
using UnityEngine;

public class TestCollider: MonoBehaviour {

	void OnCollisionStay(Collision col) {
	}
}
