/*
 * Drives a settings window that toggles sound muting and side-light shadows, saving each choice to
 * PlayerPrefs and reapplying it in Start. Sound toggling flips the shared mute flag on
 * AudioManager and copies it to three AudioSources. Shadow toggling swaps a sprite and sets
 * WeatherController's side light shadow mode.
 */
using UnityEngine;

public class SettingsController: MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so other scripts can read it only after this object has woken; if several
	/// exist, the last one to wake is kept.
	/// </summary>
	public static SettingsController instance;

	public GameObject background;
	public UIPlayAnimation openAnimation;
	public UIPlayAnimation closeAnimation;

	public UILabel soundLabel;
	public UILabel languageLabel;

	public UISprite shadowSprite;
	/// <summary>
	/// Kept in step with the light only through LoadConfiguration and OnClickShadowsButton; with no
	/// saved key, the inspector value is left untouched.
	/// </summary>
	public bool shadows = true;

	public string sybevelGplayURL = string.Empty;

	void Awake() {
		instance = this;
		Localization.language = "English";
	}

	/// <summary>
	/// Runs after every Awake in the scene, so the saved settings are applied once at startup.
	/// </summary>
	void Start() {
		LoadConfiguration ();
	}
	
	public void ShowSettingsWindow() {
		NGUITools.SetActive(background, true);
		openAnimation.Play(true, false);
	}

	public void ClickRateButton() {
		RateGameController.instance.OnClickRateButton ();
	}

	public void ClickMoreGamesButton() {
		Application.OpenURL (sybevelGplayURL);
	}

	public void OnClickSoundButton() {
		AudioManager.instance.mute = !AudioManager.instance.mute;
		AudioManager.instance.GetComponent<AudioSource> ().mute = AudioManager.instance.mute;
		RailSoundManager.instance.GetComponent<AudioSource> ().mute = AudioManager.instance.mute;
		WaterSoundManager.instance.GetComponent<AudioSource> ().mute = AudioManager.instance.mute;

		// The stored value follows the mute flag: 1 means muted and shows "NO", 0 means audible
		// and shows "YES"; LoadConfiguration reads the same encoding.
		if (AudioManager.instance.mute) {
			soundLabel.text = "NO";
			PlayerPrefs.SetInt("config_sound", 1);
		} else {
			soundLabel.text = "YES";
			PlayerPrefs.SetInt("config_sound", 0);
		}
	}

	public void LoadConfiguration() {
		// Each setting is applied only when its key exists, so on a first launch the current
		// label, mute state and light are left as they are.
		if (PlayerPrefs.HasKey ("config_shadows")) {
			shadows = PlayerPrefs.GetInt ("config_shadows") == 1;

			if (shadows) {
				shadowSprite.spriteName = "cfz_sombra_si";
				WeatherController.instance.sideLight.shadows = LightShadows.Hard;
			} else {
				shadowSprite.spriteName = "cfz_sombra_no";
				WeatherController.instance.sideLight.shadows = LightShadows.None;
			}
		}

		if (PlayerPrefs.HasKey ("config_sound")) {
			AudioManager.instance.mute = PlayerPrefs.GetInt ("config_sound") == 1;
			AudioManager.instance.GetComponent<AudioSource> ().mute = AudioManager.instance.mute;
			RailSoundManager.instance.GetComponent<AudioSource> ().mute = AudioManager.instance.mute;
			WaterSoundManager.instance.GetComponent<AudioSource> ().mute = AudioManager.instance.mute;

			if (AudioManager.instance.mute) {
				soundLabel.text = "NO";
			} else {
				soundLabel.text = "YES";
			}
		}
	}

	public void OnClickShadowsButton() {
		// The toggle flips the field rather than the light, e.g. a saved 0 loads shadows as false,
		// and one click then sets Hard and saves 1.
		shadows = !shadows;

		if (shadows) {
			shadowSprite.spriteName = "cfz_sombra_si";
			WeatherController.instance.sideLight.shadows = LightShadows.Hard;
			
			PlayerPrefs.SetInt("config_shadows", 1);
		} else {
			shadowSprite.spriteName = "cfz_sombra_no";
			WeatherController.instance.sideLight.shadows = LightShadows.None;
			
			PlayerPrefs.SetInt("config_shadows", 0);
		}
	}

	public void OnClickCloseButton() {
		NGUITools.SetActive(background, false);
		closeAnimation.Play(true, false);
	}
}
