/*
 * Builds a two-dimensional table of WeaponProperty from a text file. Each line that contains the
 * flag name starts a new weapon, and each following line becomes one row of that weapon.
 * DataParser.parseText feeds lines to deserialize, which fills the static list that parse clears
 * first, and convert2DList2Array then turns the list of lists into the array.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponDataParser  {
	
	private static string flagName = "gun";
	
	private static List<List<WeaponProperty>> weaponDataList = new List<List<WeaponProperty>>();
	
	private static void deserialize(string line)
	{
		// Empty and one-character lines are skipped.
		if (line.Length > 1) {
			if(line.Contains(flagName))
			{
				if(weaponDataList.Count != 0)
				{
					onEndWeapon();
				}
				
				// A property line that comes before any flag line would index the list at -1, so
				// the file must start each weapon with a flag line.
				weaponDataList.Add(new List<WeaponProperty>());
			}else{
				parseWeaponLine(ref line);
			}
		}
	}
	
	private static void onEndWeapon()
	{
		
	}
	
	public static WeaponProperty[,] parse(string fileName, string _flagName)
	{
		weaponDataList.Clear();
		flagName = _flagName;
		
		DataParser.parseText(fileName, deserialize);
		
		onEndWeapon();
		
		WeaponProperty[,] result = DataParser.convert2DList2Array(weaponDataList);
		
		return result;
	}
	
	private static void parseWeaponLine(ref string line)
	{
		WeaponProperty tempItem = new WeaponProperty();
		
		// Fields are '#'-separated in this fixed order, eight or more per line. For example,
		// "3#30#10#0#50#0.1#0.9#1" gives amounts 3, magazineSize 30, through controlTime 1.
		// Int32.Parse throws on a non-integer first field.
		weaponDataList[weaponDataList.Count-1].Add(tempItem);
		
		string[] values = line.Split('#');
		
		tempItem.amounts = Int32.Parse(values[0]);
		
		tempItem.magazineSize = DataParser.parseFloat(values[1]);
		tempItem.damage = DataParser.parseFloat(values[2]);
		tempItem.damgeRadius =  DataParser.parseFloat(values[3]);
		
		tempItem.attackRange = DataParser.parseFloat(values[4]);
		tempItem.rate = DataParser.parseFloat(values[5]);
		tempItem.accuracy = DataParser.parseFloat(values[6]);
		
		tempItem.controlTime = DataParser.parseFloat(values[7]);
	}
}
