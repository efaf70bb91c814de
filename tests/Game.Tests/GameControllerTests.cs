/*
 * Checks mission progress through GameController: unlocking, keeping the best stars across a save
 * and reload, and which scene and level index the loading scene opens.
 */
using UnityEngine;
using Xunit;

public class GameControllerTests : GameTest
{
	[Fact]
	public void CompletingAMissionUnlocksTheNextAndKeepsTheBestStarsAfterAReload()
	{
		Assert.Equal(0, GameController.getUnlockedMission());

		GameController.setCareerLevel(0);
		GameController.completeCurrentMission(3);
		Assert.Equal(1, GameController.getUnlockedMission());
		Assert.Equal(1, GameController.getCareerLevel());

		// replaying mission 0 with fewer stars keeps its 3 and unlocks nothing new
		GameController.setCareerLevel(0);
		GameController.completeCurrentMission(1);
		GameData.saveAllData();
		reloadSavedData();
		Assert.Equal(3, GameController.getMissionStar(0));
		Assert.Equal(1, GameController.getUnlockedMission());
		Assert.Equal(1, GameController.getCareerLevel());
	}

	[Fact]
	public void TheLoadingSceneOpensTheMissionsModeAndLevel()
	{
		// Registers the scenes first so that LoadScene(3) finds the loading scene.
		GameHost.registerScenes();

		// missions 0, 2, 3, 4 are gunner missions, 1 and 5 highway ones
		GameController.setCareerLevel(5);
		EngineHost.LoadScene(3);
		GameHost.wait(1);
		// Mission 5 is the second highway mission (index 1) and plays in scene 5; mission 4 is the
		// fourth gunner mission (index 3) and plays in scene 4.
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, GameController.getHighwayLevelIndex());

		GameController.setCareerLevel(4);
		EngineHost.LoadScene(3);
		GameHost.wait(1);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(3, GameController.getGunnerLevelIndex());
	}
}
