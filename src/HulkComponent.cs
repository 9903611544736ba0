/*
 * Crushing an obstacle swaps the shared controller's jump curve for a crush curve, plays a sound
 * and spawns an explosion one unit above the current block after 0.2 s, then restores the
 * character's own curve after 0.5 s.
 */
using UnityEngine;

public class HulkComponent : MonoBehaviour {

	public enum kameStates{

		waiting,
		preparing,
		executing

	}

	public kameStates currentState;
	public float timer;
	public AnimationCurve aplastarCurve;

	// Update is called once per frame
	void Update () {
		
	}

	public void AplastarObstaculo()
	{
		CrossyController.instance.jumpCurve = aplastarCurve;
		// Invoke finds these methods by their string names, so renaming either method breaks the
		// delayed calls without a compile error.
		Invoke("CreateEffect", 0.2f);
		Invoke("SetOriginalJumpCurve", 0.5f);
	}

	private void CreateEffect()
	{
		AudioManager.instance.PlayClip("Characters","destroyObstacle");
		PoolItem temp = PoolManager.Spawn("miniExplosion");
		temp.trans.position = CrossyController.instance.currentBlockInfo.transform.position + Vector3.up;
	}

	private void SetOriginalJumpCurve()
	{
		// The curve is read from whichever character is current at 0.5 s, not from the one that
		// started the crush.
		CrossyController.instance.jumpCurve = CrossyController.instance.currentCharacter.GetComponent<CharacterInformation>().jumpCurve;
	}

}
