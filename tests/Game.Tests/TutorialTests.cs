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

	// frames until the tutorial shows a hint that starts with `text` (at most 30 seconds)
	static bool showsHint(string text)
	{
		for (int i = 0; i < 30 * 30; i++, GameHost.frame())
			if (GameHost.find("txtHint") != null && GameHost.find("txtHint").GetComponent<UILabel>().text.StartsWith(text))
				return true;
		return false;
	}

	[Fact]
	public void AStepLeftUnfinishedShowsOnTheNextVisitAndTheItemStepsWaitForTheItemPack()
	{
		// a player of the first mission who has not yet seen the fire hint nor the item steps, and has claimed today's bonus
		Platform.hasShowDailyBonus = true;
		TutorialType[] unseen = { TutorialType.G_HINT_FIRE, TutorialType.G_HINT_ITEM, TutorialType.G_HAND_GRENADE, TutorialType.G_LANDMIND };
		enterMission(GameMode.CAREER, 0, true, () => Array.ForEach(unseen, t => GameData.tutorialCompleteList[(int)t] = false));
		GameHost.wait(5);
		Assert.Equal("", GameHost.act("click btPlay"));
		Assert.True(showsHint("Zombies are coming"));

		// quit from the hint and play the mission again from the map: the hint shows again
		quitFromPause();
		Assert.Equal("", GameHost.act("click btStoryMode"));
		GameHost.wait(1);
		Assert.Equal("", GameHost.act("click chapterOne1/items0/btMission"));
		GameHost.wait(6);
		Assert.Equal("", GameHost.act("click btPlay"));
		Assert.True(showsHint("Zombies are coming"));

		// a hit ends it; the item pack is hidden in this mission, so a red zombie's death starts no item step
		Zombie zombie = MonoInstance<ZombieListGetter>.instance.currentZombies[0];
		zombie.onShoot(zombie.transform.position + Vector3.up, 0.1f);
		Assert.True(GameData.tutorialCompleteList[(int)TutorialType.G_HINT_FIRE]);
		Zombie bonus = Array.Find(UnityEngine.Object.FindObjectsOfType<Zombie>(), z => z.isBonusZombie);
		bonus.onShoot(bonus.headPoint.position + Vector3.up * 0.1f, 1000);
		GameHost.wait(1);
		Assert.True(bonus.hasDead);
		Assert.Null(GameHost.find("txtHint"));
		Assert.Empty(EngineHost.Errors);
	}
}
