using System;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	// the first mission as a new player reaches it: the loading scene opens the gunner scene
	static string enterFirstMission()
	{
		GameHost.start();
		GameController.setCareerLevel(0);
		EngineHost.LoadScene(3);
		GameHost.wait(6);
		return GameHost.look();
	}

	[Fact]
	public void FirstGunnerEntryShowsItsTutorialOnceAcrossAReload()
	{
		Assert.Contains("Welcome, gunner", enterFirstMission());

		// tap to continue: the next step asks for Play, which starts the game
		Assert.Equal("", GameHost.act("click btContinue"));
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.G_WELCOM]);
		Assert.Contains("Play", GameHost.look());
		Assert.Equal("", GameHost.act("click btPlay"));
		GameHost.wait(1);
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.G_PRESS_TO_START]);

		// the camera starts looking back; a swipe turns it around
		Assert.Contains("Swipe", GameHost.look());
		float yaw = Camera.main.transform.eulerAngles.y;
		Assert.Equal("", GameHost.act("drag screen 600 0"));
		GameHost.wait(1);
		Assert.True(Mathf.Abs(Mathf.DeltaAngle(yaw, Camera.main.transform.eulerAngles.y)) >= 30);
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.G_SWIPE_TURN_AROUND]);
		Assert.Empty(EngineHost.Errors);

		// a new start of the game reads the finished steps from the saves
		Array.Clear(GameData.tutorialCompleteList, 0, GameData.tutorialCompleteList.Length);
		reloadSavedData();
		Assert.DoesNotContain("Welcome, gunner", enterFirstMission());
		Assert.Empty(EngineHost.Errors);
	}
}
