// Scene 2: the carport: P_GameStateController, the upgrade screens, the car and weapon switchers.
using UnityEngine;

public static class CarportScene
{
	public static void load()
	{
	}
}
