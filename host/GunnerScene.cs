// Scene 4: the Gunner (shooting) mode.
using UnityEngine;

public static class GunnerScene
{
	public static void load()
	{
	}
}
