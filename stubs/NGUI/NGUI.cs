// Stand-in for the NGUI UI asset: only what the project calls.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

/// <summary>Plays clipName on target; both are set in the scene.</summary>
public class UIPlayAnimation : MonoBehaviour
{
	public Animation target;
	public string clipName;

	public void Play(bool forward, bool onlyIfDifferent)
	{
		target.Play(clipName);
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public static class Localization
{
	public static string language;
}
