// Scene 5: the Highway (driving) mode.
using UnityEngine;

public static class HighwayScene
{
	public static void load()
	{
	}
}
