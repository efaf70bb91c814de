/*
 * Holds zombie level and wave tables as static data with built-in defaults. getLevelData triggers
 * a one-time init that swaps the default levels for parsed ones when GameController.isParseData is
 * set, then returns a clamped level entry. endless_presetWaveList is a separate three-by-five grid
 * of waves built from three factory methods, and init never touches it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieData
{
    /// <summary>
    /// Guards init so parsing runs at most once per program run, even when it yields no levels.
    /// </summary>
    private static bool isInit = false;

    /// <summary>
    /// Default levels, kept unless parsing returns at least one level. In every wave here the five
    /// constructor arrays are parallel: for example, the second wave of level 1 has six entries in
    /// each.
    /// </summary>
    private static ZombieLevelData[] levelData = new ZombieLevelData[]
    {
		new ZombieLevelData(
				//level 1
				new float[]{ 0f, 5f },
				new ZombieWaveData[]
				{
					new ZombieWaveData
					(
						new float[]{ 0f, 10f },
						new int[]{ 0,0  },
						new List<float>[]
						{
                            new List<float>(){1f, 0f,0f},
                            new List<float>(){1f, 0f,0f},
						},
						new int[]{ 10, 10 },
						new float[]{ 4f, 4f }
					),
					new ZombieWaveData
					(
						new float[]{ 0f, 0f, 7f, 7f, 15f, 15f },
						new int[]{ 0,0 , 0,0, 0, 1 },
						new List<float>[]
						{
                            new List<float>(){ 1f,0f,0f},
                            new List<float>(){ 1f,0f,0f},
                            new List<float>(){ 1f,0f,0f},

                            new List<float>(){ .9f,.1f,0.0f},
                            new List<float>(){ .9f,.1f,0.0f},
                            new List<float>(){ 1f,0f},
						},
						new int[]{3, 4, 7, 7, 8, 2},
                        new float[] { 4f, 4f, 4f, 4f, 6f,0f }
					)
				}
        ),

        new ZombieLevelData
            (
                //level 2
				new float[]{ 0f, 5f },
				new ZombieWaveData[]
				{
					new ZombieWaveData
					(
						new float[]{ 0f, 5f },
						new int[]{ 0,0  },
						new List<float>[]
						{
                            new List<float>(){1f, 0f,0f},
                            new List<float>(){1f, 0f,0f},
						},
						new int[]{ 10, 10 },
						new float[]{ 4f, 4f }
					),
					new ZombieWaveData
					(
						new float[]{ 0f, 0f, 5f, 5f, 10f, 10f },
						new int[]{ 0,0 , 0,0, 0, 1 },
						new List<float>[]
						{
                            new List<float>(){ 1f,0f,0f},
                            new List<float>(){ 1f,0f,0f},
                            new List<float>(){ 1f,0f,0f},

                            new List<float>(){ .9f,.1f,0.0f},
                            new List<float>(){ .9f,.1f,0.0f},
                            new List<float>(){ 1f,0f},
						},
						new int[]{10, 10, 10, 10, 15, 1},
						new float[]{ 4f, 4f, 4f, 4f, 6f,0f }
					)
				}
            )
    };

    /// <summary>
    /// Each cell calls a factory anew, so the three rows hold distinct wave objects, and changing
    /// one row's wave does not alter another's.
    /// </summary>
    public static ZombieWaveData[,] endless_presetWaveList =
    {
        { createEndlessFirstWave(), createEndlessSecondWave(), createEndlessMixedWave(), createEndlessMixedWave(), createEndlessMixedWave() },
        { createEndlessFirstWave(), createEndlessSecondWave(), createEndlessMixedWave(), createEndlessMixedWave(), createEndlessMixedWave() },
        { createEndlessFirstWave(), createEndlessSecondWave(), createEndlessMixedWave(), createEndlessMixedWave(), createEndlessMixedWave() },
    };

    /// <summary>
    /// Matches the first wave of level 2 except that the fourth argument is 20, 20 instead of 10,
    /// 10.
    /// </summary>
    private static ZombieWaveData createEndlessFirstWave()
    {
        return new ZombieWaveData
        (
            new float[]{ 0f, 5f },
            new int[]{ 0,0 },
            new List<float>[]
            {
                new List<float>(){1f, 0f,0f},
                new List<float>(){1f, 0f,0f},
            },
            new int[]{ 20, 20 },
            new float[]{ 4f, 4f }
        );
    }

    /// <summary>
    /// Matches the second wave of level 2 except that the fourth argument doubles its first five
    /// values, giving 20, 20, 20, 20, 30, 1.
    /// </summary>
    private static ZombieWaveData createEndlessSecondWave()
    {
        return new ZombieWaveData
        (
            new float[]{ 0f, 0f, 5f, 5f, 10f, 10f },
            new int[]{ 0,0 , 0,0, 0, 1 },
            new List<float>[]
            {
                new List<float>(){ 1f,0f,0f},
                new List<float>(){ 1f,0f,0f},
                new List<float>(){ 1f,0f,0f},

                new List<float>(){ .9f,.1f,0.0f},
                new List<float>(){ .9f,.1f,0.0f},
                new List<float>(){ 1f,0f},
            },
            new int[]{20, 20, 20, 20, 30, 1},
            new float[]{ 4f, 4f, 4f, 4f, 6f,0f }
        );
    }

    /// <summary>
    /// A nine-entry wave and the only table whose second array holds a 2, at its last entry.
    /// </summary>
    private static ZombieWaveData createEndlessMixedWave()
    {
        return new ZombieWaveData
        (
            new float[]{ 0f, 0f, 5f, 5f, 5f, 5f, 10f, 10f, 10f },
            new int[]{ 0,0 , 0,0, 1, 1, 0,0, 2 },
            new List<float>[]
            {
                new List<float>(){ .9f,.1f,0f},
                new List<float>(){ .8f,.1f,.1f},
                new List<float>(){ .8f,0f,.2f},
                new List<float>(){ .8f,0f,.2f},
                new List<float>(){ 1f,0f},
                new List<float>(){ 0f,1f},
                new List<float>(){ .8f,.1f,.1f},
                new List<float>(){ .8f,.1f,.1f},
                new List<float>(){ 1f},
            },
            new int[]{20, 20, 20, 20, 2, 1, 20, 20, 1},
            new float[]{ 4f, 4f, 4f, 4f, 1f, 0f, 4f, 4f, 0f }
        );
    }

    /// <summary>
    /// Clamps out-of-range indices to the nearest valid level: with the two default levels, 5
    /// returns levelData[1] and -1 returns levelData[0]. init runs first so the clamp sees the
    /// final table length, which is never zero because both the defaults and any accepted parse are
    /// non-empty.
    /// </summary>
    public static ZombieLevelData getLevelData(int level)
    {
        init();
        level = Mathf.Clamp(level, 0, levelData.Length - 1);
        return levelData[level];
    }

    private static void init()
    {
        if (isInit == false)
        {
            // Set before parsing, so a parse that returns null or an empty array is not retried
            // and the defaults stay.
            isInit = true;
            if (GameController.isParseData)
            {
                var levels = DataParser.parseLevel();
                if (levels != null && levels.Length > 0)
                {
                    levelData = levels;
                }
            }
        }
    }
}
