/*
 * Reads a level file line by line through DataParser.parseText. A line containing "level" starts a
 * new level and closes the previous one. Other non-empty lines become road sections, which collect
 * in a pending list until the level is closed. The level lists are static and shared by every
 * parse call.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_LevelDataParser{

	public H_LevelDataParser ()
	{
	}
	static List<H_LevelData> levelDataList =new List<H_LevelData>();
	static List<H_SectionData> sectionDataList =new List<H_SectionData>();
	private static void deserialize(string line){
		
		if(line.Length==0){
			
		}else if(line.Contains("level")){
			if(levelDataList.Count!=0){
				// Hands the sections collected so far to the level that is ending, before the new
				// level is added.
				onEndLevel();
			}
			H_LevelData levelData = new H_LevelData();
			
			int index = line.IndexOf("level")+"level".Length;
			// The text after the "level" keyword is split on '#': the first segment holds the task
			// indices and the second holds the conditions.
			string[] segments = line.Substring(index).Split(new char[]{'#'});

			levelData.levelTaskIndexList = DataParser.parseIntArray(segments[0]);
			levelData.levelTaskConditionList =DataParser.parseFloatArray(segments[1]);
			
			for(int i=0;i<levelData.levelTaskIndexList.Length;i++){

					// Task indices in the file start at 1 and are shifted to start at 0, so a 1
					// becomes 0.
					levelData.levelTaskIndexList[i] = levelData.levelTaskIndexList[i]-1;
			}
			levelDataList.Add(levelData);
						
		}else{
			parseLevelLine(ref line);
		}
	}
	
	private static void onEndLevel(){
		if(levelDataList.Count!=0){
			levelDataList[levelDataList.Count-1].sectionList = sectionDataList.ToArray();
			sectionDataList.Clear();
		}
	}
		
	public static H_LevelData[] parse(string fileName){
		levelDataList.Clear();
		DataParser.parseText(fileName,deserialize);
		// The last level has no following header to close it, so its sections are attached here.
		onEndLevel();
		return levelDataList.ToArray();
	}	

	private static void parseLevelLine(ref string line){
		H_SectionData sectionData = new H_SectionData();
		sectionDataList.Add(sectionData);
		// A section line has nine '#'-separated fields in fixed order, read from index 0 to 8
		// below.
		string[] s= line.Split(new char[]{'#'});
		
		sectionData.length = DataParser.parseFloat(s[0]);
		sectionData.safetyLength= DataParser.parseFloat (s[1]);
		sectionData.bonusZombieSpaceRange = DataParser.parseVec2( s[2]);
		sectionData.roadBlockTypeList = DataParser.parseFloatArray( s[3]);
		sectionData.roadBlockSpaceRangeStart = DataParser.parseVec2( s[4]);
		sectionData.roadBlockSpaceRangeEnd = DataParser.parseVec2( s[5]);
		sectionData.attackZombieTypeList = DataParser.parseFloatArray( s[6]);
		sectionData.attackZombieSpaceRange = DataParser.parseVec2( s[7]);
		sectionData.carSpeed = DataParser.parseFloat(s[8]);
	}
	
}
