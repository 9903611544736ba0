/*
 * Singleton whose LoginGPlay asks Social to authenticate the local user and logs the result.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour
{
	public static SocialManager instance;

	void Awake()
	{
		instance = this;
	}

	public void LoginGPlay()
	{
		Social.localUser.Authenticate(success => Debug.Log("LoginGPlay: " + (success ? "yes" : "no")));
	}
}
