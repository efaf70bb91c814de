/*
 * Central table of animation clip names for ZombieAnimation. Array fields hold variants of an
 * action. The upper-case properties call getRandomStr on every read, so two reads of DIE or WALK
 * can return different clips; callers that must reuse one choice store it first.
 */
using System;
using UnityEngine;

public class ZombieAnimationNames
{
	public static string ANGRY = "baofa";

	public static string[] ATTACKs = new string[]
	{
		"attack",
		"attack2"
	};

	public static string[] DIEs = new string[]
	{
		"die",
		"die2"
	};

	public static string[] GET_BULLETs = new string[]
	{
		"shanduo",
		"shanduo2"
	};

	public static string H_CATCH = "h_zhuache";

	public static string H_CATCH_IDLE = "h_zhuachekongxian";

	/// <summary>
	/// This name and the two shoot-death names below reuse the same clip names as the DIEs entries.
	/// </summary>
	public static string H_COLLISON_CAR = "die";

	public static string H_FAIL_CATCH = "pukong";

	public static string H_JUMP = "h_qitiao";

	public static string H_RUB_DIE_LEFT = "h_guasi";

	public static string H_RUB_DIE_RIGHT = "h_guasi2";

	public static string H_RUB_LEFT = "h_pengzhuang2";

	public static string H_RUB_RIGHT = "h_pengzhuang";

	public static string H_SHAKE = "h_yaoche";

	public static string H_SHOOT_DIE = "die2";

	public static string H_SHOOT_DIE2 = "die";

	public static string[] IDLEs = new string[]
	{
		"idle",
		"idle2"
	};

	public static string RUN = "run";

	public static string[] WALKs = new string[]
	{
		"walk",
		"walk2",
		"walk3"
	};

	public static string ATTACK
	{
		get
		{
			return ZombieAnimationNames.getRandomStr(ZombieAnimationNames.ATTACKs);
		}
	}

	public static string DIE
	{
		get
		{
			return ZombieAnimationNames.getRandomStr(ZombieAnimationNames.DIEs);
		}
	}

	public static string GET_BULLET
	{
		get
		{
			return ZombieAnimationNames.getRandomStr(ZombieAnimationNames.GET_BULLETs);
		}
	}

	/// <summary>
	/// Draws from the same idle variants as IDLE.
	/// </summary>
	public static string H_STAND_IDLE
	{
		get
		{
			return ZombieAnimationNames.getRandomStr(ZombieAnimationNames.IDLEs);
		}
	}

	public static string IDLE
	{
		get
		{
			return ZombieAnimationNames.getRandomStr(ZombieAnimationNames.IDLEs);
		}
	}

	public static string WALK
	{
		get
		{
			return ZombieAnimationNames.getRandomStr(ZombieAnimationNames.WALKs);
		}
	}

	/// <summary>
	/// The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
	/// chosen; an empty array throws.
	/// </summary>
	public static string getRandomStr(string[] names)
	{
		return names[UnityEngine.Random.Range(0, names.Length)];
	}
}
