// Stand-in for RenreNia's PlayerPrefs1: saved ints and bools kept in UnityEngine.PlayerPrefs.
using UnityEngine;

namespace RenreNia
{
	public static class PlayerPrefs1
	{
		public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static bool GetBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }
		public static void Flush() { PlayerPrefs.Save(); }
	}
}
