// Test set-up shared by the test classes: each test starts as a new player, with its saves in a new
// empty folder, and the game's static state as a fresh start of the program has it.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public abstract class GameTest : IDisposable
{
	// GameData's values as the program starts, taken before any test has changed them
	static readonly FieldInfo[] gameDataFields = Array.FindAll(typeof(GameData).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static),
		f => !f.IsLiteral && !f.IsInitOnly);
	static readonly object[] gameDataAtStart = Array.ConvertAll(gameDataFields, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));

	protected readonly string dataPath;

	protected GameTest()
	{
		dataPath = Path.Combine(Path.GetTempPath(), "game_test_" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
		Time.timeScale = 1;
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		reloadSavedData();
		GameController.gameMode = GameMode.CAREER;
		GameController.mainMenuOutMode = MainMenuOutMode.DEFAULT;
		GameController.isHmode = false;
		GameController.isAddTutorial = true;
		Platform.hasShowDailyBonus = false;
	}

	public void Dispose()
	{
		Time.timeScale = 1;
		EngineHost.Reset();
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
		if (Directory.Exists(dataPath))
			Directory.Delete(dataPath, true);
	}

	// A player who has reached `mission` (of the given mode) goes through the loading scene to the mission's scene.
	protected static void enterMission(GameMode mode, int mission, bool isReturningPlayer, Action setSavedData = null)
	{
		GameHost.start();
		UnityEngine.Random.InitState(7);
		GameController.gameMode = mode;
		GameController.setCareerLevel(mission);
		GameData.unlockedMission = mission;
		for (int i = 0; i < GameData.tutorialCompleteList.Length; i++)
			GameData.tutorialCompleteList[i] = isReturningPlayer;
		if (setSavedData != null)
			setSavedData();
		EngineHost.LoadScene(3);
		GameHost.wait(1);
	}

	// The player pauses the mission and quits it for the menu.
	protected static void quitFromPause()
	{
		Assert.Equal("", GameHost.act("click btPause"));
		GameHost.wait(0.5f);
		Assert.Equal("", GameHost.act("click btQuit"));
		GameHost.wait(2);
	}

	// What a new start of the game does with the saved data: GameData starts from its values at the program's start and reads it all again.
	protected static void reloadSavedData()
	{
		for (int i = 0; i < gameDataFields.Length; i++)
		{
			Array start = gameDataAtStart[i] as Array;
			gameDataFields[i].SetValue(null, start == null ? gameDataAtStart[i] : start.Clone());
		}
		typeof(GameData).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameData.init();
	}
}
