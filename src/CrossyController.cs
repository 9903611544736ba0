using UnityEngine;

public class CrossyController : MonoBehaviour
{
	public static CrossyController instance;

	public GameObject currentCharacter;
	public AnimationCurve jumpCurve;

	/// <summary>
	/// The cube the character stands on, and the log part it rides.
	/// </summary>
	public CubeObjectInfo currentBlockInfo;
	public TrunkPartBehaviour currentTrunkPart;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		jumpCurve = currentCharacter.GetComponent<CharacterInformation>().jumpCurve;
	}
}
