/*
 * While the game state is Playing, this plays the current character's ambient sound from the
 * Characters group after random waits.
 */
using UnityEngine;

public class CharacterAudio : MonoBehaviour 
{
	public float timer;
	public float interval;
	
	void Start()
	{
		// The int overload of Random.Range excludes its upper bound, so each wait is a whole 15 to
		// 19 seconds.
		interval = Random.Range(15,20); 
	}
	
	void Update()
	{
		if(GameController.instance.gState == GameController.GameState.Playing)
		{
			timer += Time.deltaTime; 
			
			if(timer > interval)
			{
				timer = 0;
				interval = Random.Range(15,20);
				// A character with an empty ambientAudio stays silent, though the timer still
				// resets.
				if (CrossyController.instance.currentCharacter.GetComponent<CharacterInformation>().ambientAudio != string.Empty)
				{
					AudioManager.instance.PlayClip("Characters",CrossyController.instance.currentCharacter.GetComponent<CharacterInformation>().ambientAudio);
				}
			}
		}
	}
}
