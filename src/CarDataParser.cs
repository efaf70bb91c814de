/*
 * Reads a text table of car stats into a 2-D array. Each line containing "car" opens a new group,
 * and each other line longer than one character becomes a CarProperty added to the latest group.
 * parse clears the shared static list first, runs DataParser.parseText with deserialize as the
 * per-line callback, and converts the groups to an array.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarDataParser 
{
	private static List<List<CarProperty>> carDataList = new List<List<CarProperty>>();
	private static string carName = "car";
	
	/// <summary>
	/// 解析car property数据
	/// </summary>
	/// <param name="fileName">File name.</param>
	public static CarProperty[,] parse(string fileName)
	{
		carDataList.Clear();
		DataParser.parseText(fileName,deserialize);
		onEndCar();
		return DataParser.convert2DList2Array(carDataList);
	}
	private static void deserialize(string line)
	{
		// Lines of zero or one character, such as blank lines, are ignored.
		if(line.Length>1)
		{
			// Any line containing the text "car" starts a new group, so a data line must not
			// contain it.
			if(line.Contains(carName))
			{
				if(carDataList.Count!=0)//该分支不为空
					onEndCar();
				carDataList.Add(new List<CarProperty>());//add sub data
			}
			else
				parseCarLine(ref line);
		}
	}
	
	private static void onEndCar()
	{
	}
	
	/// <summary>
	/// A data line needs at least six '#'-separated fields: health, H_damage, H_health, H_weight,
	/// warnigRange and speedUpAmounts. The integer fields use int.Parse, which throws on
	/// non-integer text.
	/// </summary>
	private static void parseCarLine(ref string line)
	{
		CarProperty carData = new CarProperty();
		// Indexes the last group, so at least one "car" header must come before any data line.
		carDataList[carDataList.Count-1].Add(carData);
		
		char[] sep = {'#'};
		string[] strArray = line.Split(sep);
		carData.health = DataParser.parseFloat(strArray[0]);
		carData.H_damage = int.Parse(strArray[1]);
		carData.H_health = int.Parse(strArray[2]);
		carData.H_weight = DataParser.parseFloat(strArray[3]);
		carData.warnigRange = DataParser.parseFloat(strArray[4]);
		carData.speedUpAmounts = int.Parse(strArray[5]);
	}
}
