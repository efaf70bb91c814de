/*
 * Holds one level's settings: reward task indices and conditions, preset monster counts, and
 * per-wave start times paired by index with wave compositions. Both constructors set the same
 * defaults; only the two-argument one sets the wave lists.
 */
using UnityEngine;

public class ZombieLevelData
{
		/// <summary>
		/// level 奖励题目类型
		/// </summary>
		public int[] levelTaskIndexList;
		
		public float[] levelTaskConditionList;
		
		// 可以朝向玩家的怪物数量
		public int canLookDirectionCount;
		
		// 预设的各种怪物数量
		public int[] presetCountList;
		
		// 每波开始时间
		public  float[] waveStartTimeList;
		
		
		// 每波用怪物构成
		public  ZombieWaveData[] waveDataList;
		
		public ZombieLevelData ()
		{
				levelTaskIndexList = new int[2]{ 11, 5 };
				levelTaskConditionList = new float[2]{ 0, 20f };
				canLookDirectionCount = 1;
				presetCountList = new int[3]{ 10, 4, 6 };
		}
		
		public ZombieLevelData (float[] _waveStartTimeList, ZombieWaveData[] _waveDataList)
		{
				levelTaskIndexList = new int[2]{ 11, 5 };
				levelTaskConditionList = new float[2]{ 0, 20f };
				canLookDirectionCount = 1;
				presetCountList = new int[3]{ 10, 4, 6 };
				waveStartTimeList = _waveStartTimeList;
				waveDataList = _waveDataList;
				// A length mismatch is only logged; ZombieLevel clamps each list's index
				// separately.
				if (waveStartTimeList.Length != waveDataList.Length) {
						Debug.LogError ("wave list count not fit." + waveStartTimeList.Length + " | " + waveDataList.Length);
				}
		}
}
