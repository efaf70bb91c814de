/*
 * Turns a line-based level text file into ZombieLevelData arrays, using static lists as
 * accumulators across lines. A line containing "level" opens a new level, one containing "wave"
 * opens a new wave with its start time, and any other line adds one zombie spawn entry to the
 * current wave. Pending spawn rows become a ZombieWaveData when the next wave or level begins, and
 * a level receives its waves when the next level begins or parse finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelDataParser
{
	static private List<float>			zombieStartTimeList 	= new List<float>();
	static private List<int>			zombieTypeList 			= new List<int>();						//  0: L1 , 1: L2 , 2: L3
	/// <summary>
	/// One inner list per spawn row, holding the probabilities read from that row's braces.
	/// </summary>
	static private List<List<float>> 	subZombieProbabilityList = new List<List<float>>();				// if no sub zombie, list count is 0
	static private List<int>			zombieAmountsList 		= new List<int>();
	static private List<float>			zombieCreateTimeList 	= new List<float>();

	static private List<ZombieWaveData> 	waveDataList 		= new List<ZombieWaveData>();
	static private List<float> 				waveStartTimeList 	= new List<float>();
	static private List<ZombieLevelData> 	levelDataList 		= new List<ZombieLevelData>();

	static string levelName = "level";
	static string waveName 	= "wave";

	private static void deserialize(string line)
	{
		// Blank or one-character lines, such as a lone carriage return, are skipped.
		if( line.Length <= 1 )
			return;
		
		// The level test runs first, so a line containing both words is treated as a level line.
		if(line.Contains(levelName))
		{
			if(levelDataList.Count != 0)
			{
				onEndLevel();
			}

			ZombieLevelData levelData = new ZombieLevelData();
			// The text after the keyword is split on '#' into task indices, task conditions, look
			// direction count and preset counts, in that order.
			int startSplitIndex = line.IndexOf(levelName) + levelName.Length;
			string[] parseNumber = line.Substring(startSplitIndex).Split(new char[]{'#'});

			levelData.levelTaskIndexList = DataParser.parseIntArray(parseNumber[0]);
			// Task indices in the file start at 1 and are shifted to start at 0.
			for(int i=0; i<levelData.levelTaskIndexList.Length; i++)
				levelData.levelTaskIndexList[i] -= 1;

			levelData.levelTaskConditionList = DataParser.parseFloatArray(parseNumber[1]);
			
			levelData.canLookDirectionCount = int.Parse(parseNumber[2]);
			
			levelData.presetCountList = DataParser.parseIntArray(parseNumber[3]);

			levelDataList.Add( levelData );
		}
		
		else if(line.Contains(waveName))
		{
			if(waveStartTimeList.Count != 0)		// end last wave
			{
				onEndWave();
			}

			int startSplitIndex = line.IndexOf(waveName) + waveName.Length;
			float time = DataParser.parseFloat( line.Substring(startSplitIndex) );
			waveStartTimeList.Add(time);
		}
		
		else
		{
			parseWaveLine( ref line );
		}

	}
	
			
	
	
	private static void onEndLevel()
	{
		if(levelDataList.Count == 0)
		{
			return;
		}

		onEndWave();
		
		ZombieLevelData levelData = levelDataList[levelDataList.Count - 1];
		// ToArray copies the lists, so clearing them below leaves the level's arrays intact.
		levelData.waveStartTimeList = waveStartTimeList.ToArray();
		levelData.waveDataList = waveDataList.ToArray();
		
		waveDataList.Clear();
		waveStartTimeList.Clear();
	}
	
	private static void onEndWave()
	{
		ZombieWaveData zombieWaveData = new ZombieWaveData();
		zombieWaveData.startTimeList = zombieStartTimeList.ToArray();
		zombieWaveData.zombieTypeList = zombieTypeList.ToArray();
		zombieWaveData.subZombieProbabilityList = subZombieProbabilityList.ToArray();
		zombieWaveData.amountsList = zombieAmountsList.ToArray();
		zombieWaveData.totalCreateTimeList = zombieCreateTimeList.ToArray();
		waveDataList.Add(zombieWaveData);
		
		zombieStartTimeList.Clear();
		zombieTypeList.Clear();
		subZombieProbabilityList.Clear();
		zombieAmountsList.Clear();
		zombieCreateTimeList.Clear();
	}
	
	

	
	public static ZombieLevelData[]  parse(string fileName)
	{
		// deserialize is handed to DataParser.parseText as a callback; the following onEndLevel
		// closes the last level, which no later level line would close.
		DataParser.parseText(fileName, deserialize);
		onEndLevel();
		return levelDataList.ToArray();
	}
	

	
	private static void parseWaveLine(ref string line)
	{
		// Fields are start time, type code, probability list, amount and total create time.
		string[] parseString = line.Split(new char[]{'#'});
		
		zombieStartTimeList.Add( DataParser.parseFloat(parseString[0]) );
		
		// Any type code other than L1, L2 or L3 adds no type entry for the row.
		if(parseString[1] == "L1")
			zombieTypeList.Add(0);
		else if(parseString[1] == "L2")
			zombieTypeList.Add(1);
		else if(parseString[1] == "L3")
			zombieTypeList.Add(2);
		
		// "{0.2f,0.5f}" splits into "", "0.2", "", "0.5", "", "" and the empty pieces are dropped,
		// giving [0.2, 0.5]; "{}" gives an empty list.
		string[] numberString = parseString[2].Split(new char[]{'{',',','}','f'});
		List<float> tempProbability = new List<float>();
		for(int i=0; i<numberString.Length; i++)
		{
			if(numberString[i].Length != 0)
			{ 
				tempProbability.Add(DataParser.parseFloat( numberString[i]) );
			}
		}
		subZombieProbabilityList.Add( tempProbability );
		
		zombieAmountsList.Add(int.Parse(parseString[3]));
		
		zombieCreateTimeList.Add( DataParser.parseFloat(parseString[4]) );
		
	}
}
