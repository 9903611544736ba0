/*
 * Only a singleton reference set in Awake; it holds no other state.
 */
using UnityEngine;

public class RailSoundManager : MonoBehaviour
{
	public static RailSoundManager instance;

	void Awake()
	{
		instance = this;
	}
}
