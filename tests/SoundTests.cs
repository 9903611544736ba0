/*
 * Checks audio through the lines printed when a source plays: clip lookup, every play overload,
 * muting, the character's timed groans and the water fades. Output captures that text, and the
 * assertions strip the prefix "AudioSource AudioManager plays " to leave clip name and volume.
 * Fade coroutines are started by name, and the running ones are read from Engine.coroutines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
	[Fact]
	public void GetClipGivesTheItemsClipsAndNullForAnUnknownGroup()
	{
		TestScene.Load();
		// Fifty draws are enough to see every clip of the groan item, and exactly groan1 and
		// groan2 turn up.
		var names = Enumerable.Range(0, 50).Select(i => AudioManager.instance.GetClip("Characters", "groan").clip.name).Distinct().OrderBy(n => n);
		Assert.Equal(new[] { "groan1", "groan2" }, names);

		CustomAudioClip clip = null;
		// An unknown group returns null and prints a message naming the group.
		Assert.Contains("No existe el grupo Vehicles", TestScene.Output(() => clip = AudioManager.instance.GetClip("Vehicles", "horn")));
		Assert.Null(clip);
	}

	[Fact]
	public void EachPlayPlaysOnceAndMuteSilencesThemAll()
	{
		TestScene.Load();
		AudioManager audio = AudioManager.instance;
		AudioClip horn = new AudioClip { name = "horn" };
		void PlayAll()
		{
			audio.PlayClip("Characters", "destroyObstacle");
			audio.PlayClip(horn);
			audio.PlayClip(horn, 0.4f);
			audio.Play(horn, 0.3f);
			audio.PlayClip("Characters", "destroyObstacle", true);
			audio.PlayClip("Characters", "destroyObstacle", 2f);
		}

		string[] played = TestScene.Output(PlayAll).Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
		// Each call prints one line. The clip calls with a volume print it, while the bool and 2f
		// variants of the named clip still print volume 1.
		Assert.Equal(new[] { "destroyObstacle at 1", "horn at 1", "horn at 0.4", "horn at 0.3", "destroyObstacle at 1", "destroyObstacle at 1" },
			played.Select(line => line.Replace("AudioSource AudioManager plays ", "").Trim()));
		// The manager's AudioSource is left holding destroyObstacle, the clip of the last call.
		Assert.Equal("destroyObstacle", audio.GetComponent<AudioSource>().clip.name);

		// Once muted, none of the six calls prints anything.
		audio.mute = true;
		Assert.Equal("", TestScene.Output(PlayAll));
	}

	[Fact]
	public void CharacterGroansEvery15To19SecondsWhilePlaying()
	{
		TestScene.Load();
		CharacterAudio character = CrossyController.instance.currentCharacter.GetComponent<CharacterAudio>();
		// Before StartGame, 25 s pass without a groan and the timer stays at 0.
		Assert.DoesNotContain("groan", TestScene.Output(() => TestScene.Frames(25)));
		Assert.Equal(0, character.timer);

		GameController.instance.StartGame();
		var times = new List<float> { Time.time };
		// Records the start time and then three groans. Each gap must be 15 to 19 s, with 0.1 s of
		// slack for frame steps.
		while(times.Count < 4)
			if(TestScene.Output(() => Engine.Step(Program.frame)).Contains("plays groan"))
				times.Add(Time.time);
		for(int i = 1; i < times.Count; i++)
			Assert.InRange(times[i] - times[i - 1], 14.9f, 20.1f);

		// An empty ambient audio name stops every sound from the character for the next 40 s.
		CrossyController.instance.currentCharacter.GetComponent<CharacterInformation>().ambientAudio = string.Empty;
		Assert.DoesNotContain("plays", TestScene.Output(() => TestScene.Frames(40)));
	}

	[Fact]
	public void WaterFadesOverTwoSecondsAndEachFadeStopsTheOther()
	{
		TestScene.Load();
		WaterSoundManager water = WaterSoundManager.instance;
		AudioSource source = water.GetComponent<AudioSource>();

		water.StartCoroutine("DownVolume");
		TestScene.Frames(1);
		// Partway through the fade the volume is between 0.1 and 0.2, and after 2.1 s it reaches
		// 0.
		Assert.InRange(source.volume, 0.1f, 0.2f);
		TestScene.Frames(1.1f);
		Assert.Equal(0, source.volume);

		water.StartCoroutine("UpVolume");
		TestScene.Frames(1);
		Assert.InRange(source.volume, 0.1f, 0.2f);
		water.StartCoroutine("DownVolume");
		Engine.Step(Program.frame);
		// Starting DownVolume during UpVolume leaves DownVolume as the only running coroutine one
		// frame later.
		Assert.Equal(new[] { "DownVolume" }, Engine.coroutines.Select(r => r.name));
		TestScene.Frames(2);
		Assert.Equal(0, source.volume);

		water.StartCoroutine("UpVolume");
		TestScene.Frames(2.1f);
		// A full UpVolume ends exactly at water.max.
		Assert.Equal(water.max, source.volume);
	}
}
