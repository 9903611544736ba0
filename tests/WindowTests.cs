/*
 * Checks the settings and rate windows and the data they save: open and close animations, the
 * sound and shadow toggles and their PlayerPrefs keys, and link buttons read from printed output.
 * It also checks that settings return after a fresh scene load and that equipped items are stored
 * as text. State persists in PlayerPrefs.json, which TestScene.Load deletes, so only a reload that
 * skips it can read earlier saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WindowTests
{
	static SettingsController settings { get { return SettingsController.instance; } }

	[Fact]
	public void SettingsWindowOpensAndCloses()
	{
		TestScene.Load();
		Animation animation = settings.GetComponent<Animation>();

		// Opening shows the background and plays SettingsOpen. Closing hides the background while
		// SettingsClose plays.
		settings.ShowSettingsWindow();
		Assert.True(settings.background.activeSelf);
		Assert.True(animation.IsPlaying("SettingsOpen"));

		settings.OnClickCloseButton();
		Assert.False(settings.background.activeSelf);
		Assert.True(animation.IsPlaying("SettingsClose"));
	}

	[Fact]
	public void SoundShadowAndLinkButtonsToggleAndSave()
	{
		TestScene.Load();
		AudioManager audio = AudioManager.instance;
		Light light = WeatherController.instance.sideLight;

		MonoBehaviour[] players = { audio, RailSoundManager.instance, WaterSoundManager.instance };

		// Muting covers the manager and all three audio sources. The label reads NO and
		// config_sound stores 1 while muted.
		settings.OnClickSoundButton();
		Assert.True(audio.mute);
		Assert.All(players, m => Assert.True(m.GetComponent<AudioSource>().mute));
		Assert.Equal(("NO", 1), (settings.soundLabel.text, PlayerPrefs.GetInt("config_sound")));
		settings.OnClickSoundButton();
		Assert.False(audio.mute);
		Assert.All(players, m => Assert.False(m.GetComponent<AudioSource>().mute));
		Assert.Equal(("YES", 0), (settings.soundLabel.text, PlayerPrefs.GetInt("config_sound")));

		// Shadows start on. The first click turns them off, sets the light's shadows to None and
		// stores 0.
		settings.OnClickShadowsButton();
		Assert.Equal((false, "cfz_sombra_no", LightShadows.None, 0), (settings.shadows, settings.shadowSprite.spriteName, light.shadows, PlayerPrefs.GetInt("config_shadows")));
		settings.OnClickShadowsButton();
		Assert.Equal((true, "cfz_sombra_si", LightShadows.Hard, 1), (settings.shadows, settings.shadowSprite.spriteName, light.shadows, PlayerPrefs.GetInt("config_shadows")));

		// Both link buttons print their address through Application.OpenURL.
		string opened = TestScene.Output(() => { settings.ClickRateButton(); settings.ClickMoreGamesButton(); });
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.sybevel.crossycreeper", opened);
		Assert.Contains("OpenURL " + settings.sybevelGplayURL, opened);
	}

	[Fact]
	public void ASceneLoadedAgainStartsWithTheSavedSettings()
	{
		TestScene.Load();
		Assert.Equal((false, "YES", true, LightShadows.Hard), (AudioManager.instance.mute, settings.soundLabel.text, settings.shadows, WeatherController.instance.sideLight.shadows));
		settings.OnClickSoundButton();
		settings.OnClickShadowsButton();

		// This reload keeps PlayerPrefs.json, so the new scene must start muted and without
		// shadows.
		Engine.Reset();
		Scene.Load();
		Engine.Step(Program.frame);

		Assert.True(AudioManager.instance.mute);
		Assert.All(new MonoBehaviour[] { AudioManager.instance, RailSoundManager.instance, WaterSoundManager.instance }, m => Assert.True(m.GetComponent<AudioSource>().mute));
		Assert.Equal(("NO", false, "cfz_sombra_no", LightShadows.None), (settings.soundLabel.text, settings.shadows, settings.shadowSprite.spriteName, WeatherController.instance.sideLight.shadows));
	}

	[Fact]
	public void RateUsWindowOpensClosesAndLinksToTheStore()
	{
		TestScene.Load();
		RateGameController rate = RateGameController.instance;
		Animation animation = rate.GetComponent<Animation>();

		rate.ShowRateUsWindow();
		Assert.True(rate.background.activeSelf && animation.IsPlaying("RateUsOpen"));
		rate.CloseRateUsWindow();
		Assert.False(rate.background.activeSelf);
		Assert.True(animation.IsPlaying("RateUsClose"));

		// The rate link is the store address followed by rate.gameID.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + rate.gameID, TestScene.Output(rate.OnClickRateButton));
		rate.ShowRateUsWindow();
		// Later also closes the window.
		rate.OnClickLaterButton();
		Assert.False(rate.background.activeSelf);
	}

	[Fact]
	public void EquippedItemsAreSavedAndLoaded()
	{
		TestScene.Load();
		DiamondRobotDataManager data = Engine.objects.Select(o => o.GetComponent<DiamondRobotDataManager>()).First(d => d != null);

		data.SaveItems();
		// Items are saved as comma-separated name.flag pairs, with 1 for equipped.
		Assert.Equal("hat.1,cape.0,boots.0", PlayerPrefs.GetString("items"));

		data.GetItemByID("boots").equipped = true;
		// "hat.yes" gives false and "cape.1" gives true. "gone.1" names no item, and the bare
		// "boots" ends true, as it was set just before.
		PlayerPrefs.SetString("items", "hat.yes,cape.1,gone.1,boots");
		data.LoadItems();
		Assert.Equal(new[] { false, true, true }, data.items.Select(i => i.equipped));
	}
}
