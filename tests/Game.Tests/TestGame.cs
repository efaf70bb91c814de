// Test set-up shared by the test classes: a fresh save folder for each test, and reading the saved data again.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class TestGame
{
	// A new player: the saves point at a new empty folder, GameData holds its first values again, the engine is reset.
	public static string freshData()
	{
		typeof(GameData).TypeInitializer.Invoke(null, null);
		string path = Path.Combine(Path.GetTempPath(), "game_test_" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", path);
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		reloadSavedData();
		return path;
	}

	// What a new start of the game does with the saved data: GameData reads it all again.
	public static void reloadSavedData()
	{
		typeof(GameData).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		GameData.init();
	}
}
