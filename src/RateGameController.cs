using UnityEngine;

public class RateGameController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened controller is the one referenced here.
	/// </summary>
	public static RateGameController instance;

	public GameObject background;
	
	public UIPlayAnimation openAnimation;
	
	public UIPlayAnimation closeAnimation;
	
	/// <summary>
	/// Appended as the Play Store "id" query value in OnClickRateButton, so it must be the app's
	/// package name.
	/// </summary>
	public string gameID = "com.sybevel.crossycreeper";

	void Awake()
	{
		instance = this;
	}

	public void ShowRateUsWindow()
	{
		Debug.Log("Show rate us window");

		NGUITools.SetActive(this.background, true);
		
		this.openAnimation.Play(true, false);
	}

	/// <summary>
	/// Closes the rate us window.
	/// </summary>
	public void CloseRateUsWindow()
	{
		NGUITools.SetActive(this.background, false);
		
		this.closeAnimation.Play(true, false);
	}

	/// <summary>
	/// Raises the rate button event.
	/// </summary>
	public void OnClickRateButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + this.gameID);
	}

	/// <summary>
	/// Raises the later button event.
	/// </summary>
	public void OnClickLaterButton()
	{
		this.CloseRateUsWindow();
	}
}
