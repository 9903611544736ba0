using UnityEngine;

public class CharacterInformation : MonoBehaviour 
{
	public GameObject effect;
	
	public string ambientAudio = string.Empty;
	public AnimationCurve jumpCurve;
	public float moveVelocity = 9;
	public string clueMessage = string.Empty;

	/// <summary>
	/// -1 means no character to unlock.
	/// </summary>
	public int unlockCharacterID = -1; // Si tiene alguno, es el id del personaje a desbloquear
	public bool hasAnim = true;
	public string walkSoundName;

	public void OnJump()
	{

	}
}
