using System;
using UnityEngine;
using Xunit;

public class AudioTutorialTests : GameTest
{
	static T createSingleton<T>() where T : MonoBehaviour
	{
		GameObject go = GameHost.createObject(typeof(T).Name);
		T component = go.AddComponent<T>();
		go.SetActive(true);
		return component;
	}

	static UIProgressBar createSlider(SliderMS sliderMS, string method)
	{
		GameObject go = GameHost.createObject("slider" + method);
		UIProgressBar bar = go.AddComponent<UIProgressBar>();
		bar.onChange.Add(new EventDelegate(sliderMS, method));
		go.SetActive(true);
		return bar;
	}

	[Fact]
	public void MenuMusicPlaysStopsWhenTurnedOffAndFollowsTheSlider()
	{
		AudioController audio = createSingleton<AudioController>();
		Assert.Same(audio, AudioController.instance);
		AudioSource menuMusic = audio.transform.Find("menu").GetComponent<AudioSource>();

		// the menu's entry
		MonoInstance<AudioController>.instance.play(AudioType.MENU);
		GameHost.frame();
		Assert.True(menuMusic.isPlaying);
		Assert.True(menuMusic.loop);
		Assert.Equal(0.5f, menuMusic.volume);

		// the settings' music slider
		SliderMS sliderMS = createSingleton<SliderMS>();
		createSlider(sliderMS, "SliderMusic").value = 0.2f;
		Assert.Equal(20, GameData.musicVolum);
		Assert.Equal(0.2f, menuMusic.volume);
		createSlider(sliderMS, "SliderSound").value = 0.7f;
		Assert.Equal(70, GameData.soundVolum);
		Assert.Equal(0.2f, menuMusic.volume);
		Assert.Equal(0.7f, audio.audioCarEngine.volume);

		// the settings' music button, as UISetting does it
		GameData.isMusicOn = false;
		audio.turnOffMusic();
		Assert.False(menuMusic.isPlaying);
		audio.play(AudioType.MENU);
		Assert.False(menuMusic.isPlaying);

		GameData.isMusicOn = true;
		audio.turnOnMusic();
		Assert.True(menuMusic.isPlaying);
		Assert.Equal(0.2f, menuMusic.volume);

		// a second boot object does not replace the first
		createSingleton<AudioController>();
		GameHost.frame();
		Assert.Same(audio, AudioController.instance);
		Assert.True(menuMusic.isPlaying);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FirstGunnerEntryShowsItsTutorialOnceAcrossAReload()
	{
		GameController.isAddTutorial = true;
		GameData.readAllData();
		TutorialController tutorial = createSingleton<TutorialController>();
		Assert.Null(GameHost.find("txtHint"));

		// a new player's first gunner entry
		tutorial.onGunnerEnter();
		GameHost.frame();
		GameObject txtHint = GameHost.find("txtHint");
		Assert.NotNull(txtHint);
		string welcome = txtHint.GetComponent<UILabel>().text;
		Assert.Contains("gunner", welcome, StringComparison.OrdinalIgnoreCase);
		Assert.False(tutorial.isTutorialCompleted(TutorialType.G_WELCOM));

		// tap to continue: the next step asks for Play, which starts the game
		Assert.Equal("", GameHost.act("click btContinue"));
		Assert.True(tutorial.isTutorialCompleted(TutorialType.G_WELCOM));
		Assert.Contains("Play", txtHint.GetComponent<UILabel>().text);
		Assert.Null(GameHost.find("btContinue"));
		tutorial.onGunnerStart();
		Assert.True(tutorial.isTutorialCompleted(TutorialType.G_PRESS_TO_START));
		Assert.Empty(EngineHost.Errors);

		// the saved data read again by a new start of the game
		EngineHost.Reset();
		Array.Clear(GameData.tutorialCompleteList, 0, GameData.tutorialCompleteList.Length);
		GameData.readAllData();
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.G_WELCOM]);

		tutorial = createSingleton<TutorialController>();
		tutorial.onGunnerEnter();
		GameHost.frame();
		Assert.Null(GameHost.find("txtHint"));
		Assert.Empty(EngineHost.Errors);
	}
}
