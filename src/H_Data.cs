/*
 * Builds fixed tuning tables for zombie types, story levels and endless-mode sections in the
 * static constructor, and serves them through static getters. The level and zombie getters call an
 * init step first. The first time each runs with GameController.isParseData set, it swaps in the
 * table returned by DataParser, but only if that table is non-null and non-empty; otherwise the
 * built-in values stay. Every getter clamps its index into the current table's range, so an
 * out-of-range index returns the first or last entry. Endless sections are never swapped for
 * parsed data.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_Data
{
		/// <summary>
		/// One list of sections per endless stage; the built-in data has a single stage of three
		/// sections. It is public and writable, and getEndlessSections clamps against whatever
		/// length it has at call time.
		/// </summary>
		public  static List<H_SectionData>[] endless_DataList;

		/// <summary>
		/// Each flag is set before its parse attempt, so a parse is tried at most once per session,
		/// even if it yields nothing.
		/// </summary>
		static bool isLevelInit = false;
		static bool isZombieInit = false;
	
		/// <summary>
		/// Indexed by level number; may be replaced wholesale by parsed data in initLevel.
		/// </summary>
		static H_LevelData[] levelList;
		/// <summary>
		/// Indexed by zombie type; may be replaced wholesale by parsed data in initZombie.
		/// </summary>
		static H_ZombiePropertyGroup[] zombieGroupDataList;
		/// <summary>
		/// Runs once, before the first use of any static member, so the getters always start from
		/// filled built-in tables.
		/// </summary>
		static H_Data()
		{
				// Three groups, one per zombie type. Each group holds four identical properties.
				// The groups differ only in maxSpeed (6, 10, 16) and spanTime (0.2, 0.3, 0.4).
				// Each rateList has five entries that add up to 1.0 (0.5 + 0.2 + 0.1 + 0.1 + 0.1),
				// and each lifeList has five ranges of matching length.
				H_ZombiePropertyGroup[] tempZombieGroupDataList = new H_ZombiePropertyGroup[3];
				H_ZombieProperty[] propertyList;
				propertyList = new H_ZombieProperty[] {
						new H_ZombieProperty (6,//maxSpeed:
		             0.2f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},
						//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (6,//maxSpeed:
		             0.2f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},
				//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (6,//maxSpeed:
		             0.2f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},
				//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (6,//maxSpeed:
		             0.2f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},
						//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
				}
				;
				// The int array has one entry per property in the list; H_ZombiePropertyGroup
				// decides how it is used.
				tempZombieGroupDataList [0] = new H_ZombiePropertyGroup (propertyList, new int[]{ 10, 20, 30, 40 });
	
				propertyList = new H_ZombieProperty[] {
						new H_ZombieProperty (10,//maxSpeed:
		             0.3f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (10,//maxSpeed:
		             0.3f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (10,//maxSpeed:
		             0.3f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (10,//maxSpeed:
		             0.3f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
				}
				;
				tempZombieGroupDataList [1] = new H_ZombiePropertyGroup (propertyList, new int[]{ 10, 20, 30, 40 });
		
				propertyList = new H_ZombieProperty[] {
						new H_ZombieProperty (16,//maxSpeed:
		             0.4f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (16,//maxSpeed:
		             0.4f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (16,//maxSpeed:
		             0.4f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},
						//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
						, 
						new H_ZombieProperty (16,//maxSpeed:
		             0.4f,//spanTime:
		             0.5f,//generationTime:
		             new  float[]{ 0.5f,0.2f,0.1f,0.1f,0.1f},
						//rateList:
		             new Vector2[] {new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5),new Vector2 (2, 5)})//lifeList:
				}
				;
				tempZombieGroupDataList [2] = new H_ZombiePropertyGroup (propertyList, new int[] { 10, 20, 30, 40 });
		
				// The field is assigned only after all three groups are built, so it never holds a
				// partly filled array.
				zombieGroupDataList = tempZombieGroupDataList;


				
				// Two levels of three sections each; level two repeats level one's values exactly.
				// Most values are written as n * 10, so moveDistance is 800, attackDistance 100,
				// and Vector2(3, 4) * 10 becomes (30, 40). Each three-entry rate list adds up to
				// 1.0.
				H_LevelData[] tempLevelList = new H_LevelData[2];
				//level one
				H_SectionData[] sectionList = new H_SectionData[3];
				sectionList [0] = new H_SectionData (80 * 10,//moveDistance:
			                    10 * 10,//attackDistance: 
			                    new Vector2 (3, 4) * 10,//life:
			                    new  float[]{ 0.5f,0.3f,0.2f},//rateList:
			                    new Vector2 (10, 11) * 10,//weakTime:
			                    new Vector2 (7, 8) * 10,//awakeTime:
			                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
			                    new Vector2 (10, 11) * 10,//awakeHp:
			                    3 * 10);//awakeMinSpeed:
        
				// Compared with section 0, life, weakTime, awakeTime and awakeHp drop and
				// awakeMinSpeed rises from 30 to 40.
				sectionList [1] = new H_SectionData (80 * 10,//moveDistance:
			                    10 * 10,//attackDistance:
			                    new Vector2 (2, 3) * 10,//life:
			                    new  float[]{ 0.5f,0.3f,0.2f},//rateList:
			                    new Vector2 (6, 7) * 10,//weakTime:
			                    new Vector2 (5, 6) * 10,//awakeTime:
			                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
			                    new Vector2 (5, 6) * 10,//awakeHp:
			                    4 * 10);//awakeMinSpeed:
        
				// This is the last section of the level: life narrows to (20, 25) and
				// awakeMinSpeed reaches 50.
				sectionList [2] = new H_SectionData (80 * 10,//moveDistance:
			                    10 * 10,//attackDistance:
			                    new Vector2 (2, 2.5f) * 10,//life:
			                    new  float[]{ 0.5f,0.3f,0.2f},//rateList:
			                    new Vector2 (4, 5) * 10,//weakTime:
			                    new Vector2 (3, 4) * 10,//awakeTime:
			                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
			                    new Vector2 (3, 4) * 10,//awakeHp:
			                    5 * 10);//awakeMinSpeed:
				// The int array and float array are passed straight to H_LevelData, which defines
				// what they mean.
				tempLevelList [0] = new H_LevelData (sectionList, new int[] { 0, 3 }, new float[]{ 200, 30 });
				//level two
				sectionList = new H_SectionData[3];
				sectionList [0] = new H_SectionData (80 * 10,//moveDistance:
			                    10 * 10,//attackDistance:
			                    new Vector2 (3, 4) * 10,//life:
			                    new  float[]{ 0.5f,0.3f,0.2f},//rateList:
			                    new Vector2 (10, 11) * 10,//weakTime:
			                    new Vector2 (7, 8) * 10,//awakeTime:
			                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
			                    new Vector2 (10, 11) * 10,//awakeHp:
			                    3 * 10);//awakeMinSpeed:
        
				sectionList [1] = new H_SectionData (80 * 10,//moveDistance:
			                    10 * 10,//attackDistance:
			                    new Vector2 (2, 3) * 10,//life:
			                    new  float[]{ 0.5f,0.3f,0.2f},//rateList:
			                    new Vector2 (6, 7) * 10,//weakTime:
			                    new Vector2 (5, 6) * 10,//awakeTime:
			                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
			                    new Vector2 (5, 6) * 10,//awakeHp:
			                    4 * 10);//awakeMinSpeed:
        
				sectionList [2] = new H_SectionData (80 * 10,//moveDistance:
			                    10 * 10,//attackDistance:
			                    new Vector2 (2, 2.5f) * 10,//life:
			                    new  float[]{ 0.5f,0.3f,0.2f},//rateList:
			                    new Vector2 (4, 5) * 10,//weakTime:
			                    new Vector2 (3, 4) * 10,//awakeTime:
			                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
			                    new Vector2 (3, 4) * 10,//awakeHp:
			                    5 * 10);//awakeMinSpeed:
				// Uses the same extra arrays as level one.
				tempLevelList [1] = new H_LevelData (sectionList, new int[] { 0, 3 }, new float[]{ 200, 30 });
		
				levelList = tempLevelList;
	
				// A single endless stage whose three sections get harder in turn. Life falls from
				// (20, 30) to (18, 25), and awakeMinSpeed climbs 30, 35, 40. The first section's
				// awakeRateList is all zeros, so not every rate list here adds up to 1.
				endless_DataList = new List<H_SectionData>[]{
						new List<H_SectionData> ()
						{ 
								new H_SectionData (100 * 10,//moveDistance:
									20 * 10,//attackDistance:
									new Vector2 (2, 3) * 10,//life:
									new  float[]{ 1f,0f,0f},//rateList:
				                    new Vector2 (7, 9) * 10,//weakTime:
				                    new Vector2 (6, 7) * 10,//awakeTime:
				                    new  float[]{ 0f,0f,0f},//awakeRateList:
				                    new Vector2 (10, 11) * 10,//awakeHp:
									3 * 10),//awakeMinSpeed:
								new H_SectionData (100 * 10,//moveDistance:
									20 * 10,//attackDistance:
									new Vector2 (2, 2.5f) * 10,//life:
									new  float[]{ 0.5f,0.5f,0f},//rateList:
				                    new Vector2 (5, 6) * 10,//weakTime:
				                    new Vector2 (4, 5) * 10,//awakeTime:
				                    new  float[]{ 1f,0f,0f},//awakeRateList:
				                    new Vector2 (30, 35) * 10,//awakeHp:
									3.5f * 10),//awakeMinSpeed:																
								new H_SectionData (100 * 10,//moveDistance:
									20 * 10,//attackDistance:
									new Vector2 (1.8f, 2.5f) * 10,//life:
									new  float[]{ 0.5f,0.2f,0.3f},//rateList:
				                    new Vector2 (4, 4.5f) * 10,//weakTime:
				                    new Vector2 (3, 4) * 10,//awakeTime:
				                    new  float[]{ 0.5f,0.3f,0.2f},//awakeRateList:
				                    new Vector2 (15, 20) * 10,//awakeHp:
									4 * 10),//awakeMinSpeed:
						},
				};
     	
		}

		/// <summary>
		/// Never triggers parsing. With the single built-in stage the upper bound is 0, so stage 5
		/// and stage -1 both return stage 0. The shared list itself is returned, so changes a
		/// caller makes to it are seen by every later call.
		/// </summary>
		public static List<H_SectionData> getEndlessSections (int stage)
		{
				stage = Mathf.Clamp (stage, 0, endless_DataList.Length - 1);
				return endless_DataList [stage];
		}
    




		/// <summary>
		/// Calls initLevel before clamping, so the bound matches the parsed table when one was
		/// loaded. With the two built-in levels, level 2 becomes 1 and -3 becomes 0.
		/// </summary>
		public static H_LevelData getLevelData (int level)
		{
				initLevel ();
				level = Mathf.Clamp (level, 0, levelList.Length - 1);
				return levelList [level];
		}
    
		/// <summary>
		/// Picks the property for the player's current career level, taken from GameController. The
		/// group maps that level to an entry.
		/// </summary>
		public static H_ZombieProperty getZombieProperty (int type)
		{
				initZombie ();
				// With the three built-in groups, type 7 clamps to 2. After a successful parse,
				// the bound follows the parsed length instead.
				type = Mathf.Clamp (type, 0, zombieGroupDataList.Length - 1);
				return zombieGroupDataList [type].getPropertyByLevel (GameController.getCareerLevel ());
		}

		/// <summary>
		/// Same type lookup as the one-argument overload, but the caller supplies the stage index,
		/// which the group maps to a property.
		/// </summary>
		public static H_ZombieProperty getZombieProperty (int type,int stageIndex)
		{
				initZombie ();
				type = Mathf.Clamp (type, 0, zombieGroupDataList.Length - 1);
				return zombieGroupDataList [type].getPropertyByZombieLevel (stageIndex);
		}
   



		/// <summary>
		/// Lazy one-time load of level data. isLevelInit is set before isParseData is checked. So
		/// if parsing is off at the first getLevelData call, parsed levels are never loaded later,
		/// even if the setting changes.
		/// </summary>
		private static void initLevel ()
		{
				if (!isLevelInit) {
						isLevelInit = true;
						if (GameController.isParseData) {
								H_LevelData[] tempLevelList = DataParser.parseH_Level ();
								// A null or empty parse result leaves the built-in levels in place
								// rather than leaving the table empty.
								if (tempLevelList != null && tempLevelList.Length > 0) {
										levelList = tempLevelList;
								}
						}
				}
		}
		/// <summary>
		/// Public, so callers can load zombie data ahead of the first getZombieProperty call. It
		/// follows the same one-shot rule as initLevel.
		/// </summary>
		public  static void initZombie ()
		{
				if (!isZombieInit) {
						isZombieInit = true;
						if (GameController.isParseData) {
								H_ZombiePropertyGroup[] tempZombieGroupDataList= DataParser.parseH_Zombie ();
								// A null or empty parse result keeps the three built-in groups, so
								// the clamp in the getters always has a real upper bound.
								if (tempZombieGroupDataList != null && tempZombieGroupDataList.Length>0) {
										zombieGroupDataList = tempZombieGroupDataList;
								}
						}
				}
		}
}
