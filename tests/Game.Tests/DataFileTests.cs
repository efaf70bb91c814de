/*
 * Checks the parsed data files against known values: the car, gun and rocket tables, the gunner
 * and highway level files, zombie stats, item and box stats, and the endless-mode files. Most
 * checks call DataParser or the data classes built on it and compare table shapes and single
 * cells. Some first set static game state, such as the current mission or an emptied endless list.
 * countMissions sorts missions into gunner and highway ones, so the level-file tests know how many
 * levels each file must hold.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataFileTests : GameTest
{
	/// <summary>
	/// Takes the number of missions from missionStarList's length and sorts each one with
	/// isMissionGunner.
	/// </summary>
	static int countMissions(bool isGunner)
	{
		int count = 0;
		for (int i = 0; i < GameData.missionStarList.Length; i++)
		{
			if (GameController.isMissionGunner(i) == isGunner)
				count++;
		}
		return count;
	}

	[Fact]
	public void CarGunAndRocketFilesHoldFiveItemsBySixLevels()
	{
		CarProperty[,] cars = DataParser.parseCar();
		WeaponProperty[,] guns = DataParser.parseGun();
		WeaponProperty[,] rockets = DataParser.parseRocket();
		// Each table is five items by six levels, with level indices 0 to 5.
		foreach (System.Array table in new System.Array[] { cars, guns, rockets })
		{
			Assert.Equal(5, table.GetLength(0));
			Assert.Equal(6, table.GetLength(1));
		}

		Assert.Equal(440f, cars[3, 4].health);
		Assert.Equal(7f, cars[3, 4].H_weight);
		Assert.Equal(14f, cars[3, 1].warnigRange);
		Assert.Equal(5, cars[3, 0].speedUpAmounts);

		Assert.Equal(5.5f, guns[4, 5].damage);
		Assert.Equal(0.11f, guns[4, 5].rate);

		// Rocket rows are indexed by GreatWeaponType, so the enum's order must match the file's
		// row order.
		WeaponProperty flame = rockets[(int)GreatWeaponType.FLAME, 5];
		Assert.Equal(16, flame.amounts);
		Assert.Equal(10.5f, flame.attackRange);
		Assert.Equal(2f, rockets[(int)GreatWeaponType.SHOCK_WAVE, 0].controlTime);

		// a phone set to a language that writes decimals with a comma reads the same values
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			Assert.Equal(0.11f, DataParser.parseGun()[4, 5].rate);
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void LaterGunsHitHarderAndHigherZombiesTakeMoreShots()
	{
		Assert.True(GameController.getGunProperty(1).damage > GameController.getGunProperty(0).damage);
		Assert.True(PropertyData.getZombieProperty((int)ObjectType.ZOMBIE_L3, 0).health > PropertyData.getZombieProperty((int)ObjectType.ZOMBIE_L1, 0).health);
	}

	[Fact]
	public void GunnerLevelFileHasOneValidLevelPerGunnerMission()
	{
		int count = countMissions(true);
		// One past the last gunner level must return the very same object as the last level, so an
		// index past the end falls back to the final level; the next line checks that the last two
		// levels are distinct entries.
		Assert.Same(ZombieData.getLevelData(count - 1), ZombieData.getLevelData(count));
		Assert.NotSame(ZombieData.getLevelData(count - 2), ZombieData.getLevelData(count - 1));

		Assert.Equal(new int[] { 11, 3 }, ZombieData.getLevelData(0).levelTaskIndexList);
		for (int i = 0; i < count; i++)
		{
			ZombieLevelData level = ZombieData.getLevelData(i);
			Assert.Equal(2, level.levelTaskIndexList.Length);
			Assert.Equal(2, level.levelTaskConditionList.Length);
			// Task indices must lie below TaskType.NULL_END, which is itself excluded.
			Assert.All(level.levelTaskIndexList, t => Assert.InRange(t, 0, (int)TaskType.NULL_END - 1));
			Assert.InRange(level.canLookDirectionCount, 1, 4);
			// Each wave has one start time, and within each wave the three lists line up group by
			// group.
			Assert.Equal(level.waveStartTimeList.Length, level.waveDataList.Length);
			foreach (ZombieWaveData wave in level.waveDataList)
			{
				Assert.Equal(wave.amountsList.Length, wave.zombieTypeList.Length);
				Assert.Equal(wave.amountsList.Length, wave.subZombieProbabilityList.Length);
			}
		}

		ZombieLevelData last = ZombieData.getLevelData(count - 1);
		Assert.Equal(5, last.waveDataList.Length);
		Assert.Equal(2, last.waveDataList[4].zombieTypeList[6]);
	}

	[Fact]
	public void HighwayLevelFileHasOneValidLevelPerHighwayMission()
	{
		int count = countMissions(false);
		// Applies the same end-of-file check to the highway file through H_Data.
		Assert.Same(H_Data.getLevelData(count - 1), H_Data.getLevelData(count));
		Assert.NotSame(H_Data.getLevelData(count - 2), H_Data.getLevelData(count - 1));

		Assert.Equal(new int[] { 0, 3 }, H_Data.getLevelData(0).levelTaskIndexList);
		// Level 0's tasks 0 and 3 pair by position with the conditions 200 and 30.
		Assert.Equal(new float[] { 200, 30 }, H_Data.getLevelData(0).levelTaskConditionList);
		for (int i = 0; i < count; i++)
		{
			H_LevelData level = H_Data.getLevelData(i);
			Assert.Equal(level.levelTaskIndexList.Length, level.levelTaskConditionList.Length);
			Assert.All(level.levelTaskIndexList, t => Assert.InRange(t, 0, (int)H_TaskType.NULL_END - 1));
			Assert.Equal(3, level.sectionList.Length);
		}
		Assert.Equal(59.5f, H_Data.getLevelData(count - 1).sectionList[2].carSpeed);
	}

	[Fact]
	public void ZombieFilesGiveHealthAndBonusListsByLevel()
	{
		List<ZombiePropertyGroup>[] groups = DataParser.parseZombie();
		// Three zombie kinds, holding 3, 3 and 1 property groups.
		Assert.Equal(new int[] { 3, 3, 1 }, System.Array.ConvertAll(groups, g => g.Count));
		ZombieProperty l2 = groups[1][2].getPropertyByLevel(25);
		Assert.Equal(7, l2.health);
		Assert.Equal(1f, l2.dps);
		Assert.Equal(new float[] { 0.5f, 0.2f, 0.1f, 0.1f, 0.1f }, l2.bonusProbabilityList);
		Assert.Equal(new Vector2(2, 5), l2.bonusCountRangeList[4]);
		Assert.Equal(8, groups[2][0].getPropertyByLevel(5).health);

		H_ZombiePropertyGroup[] hGroups = DataParser.parseH_Zombie();
		Assert.Equal(3, hGroups.Length);
		H_ZombieProperty fat = hGroups[2].getPropertyByLevel(35);
		Assert.Equal(16, fat.health);
		Assert.Equal(0.4f, fat.shakePowerStep);
		Assert.Equal(0.5f, fat.probabilityBonus);
		Assert.Equal(5, fat.bonusProbabilityList.Length);
		Assert.Equal(new Vector2(2, 5), fat.bonusCountRangeList[0]);
		// getPropertyByZombieLevel(9) must return the fourth stored entry itself, not an equal
		// copy.
		Assert.Same(hGroups[1].zombiePropertyList[3], hGroups[1].getPropertyByZombieLevel(9));
		Assert.Equal(10, H_Data.getZombieProperty(1).health);
	}

	[Fact]
	public void OthersFileGivesItemAndBoxStats()
	{
		DataParser.parseOthers();
		Assert.Equal(8f, OthersPropertyData.getHandGrenadePropertyByIndex(1).damage);
		Assert.Null(OthersPropertyData.getHandGrenadePropertyByIndex(1).bonusWeightList);

		// The career landmine depends on the current mission, so the test sets mission 15 and puts
		// 0 back at the end.
		GameData.currentMission = 15;
		OtherProperty landmine = OthersPropertyData.getCareerLandmineProperty();
		Assert.Equal(8f, landmine.damage);
		Assert.Equal(4f, landmine.triggerSize);
		Assert.Equal(3f, landmine.health);

		Assert.Equal(6f, OthersPropertyData.getOilBoxPropertyByIndex(9).health);
		OtherProperty boxH = OthersPropertyData.getH_bonusBoxPropertyByIndex(0);
		Assert.Equal(1f, boxH.probabilityBonus);
		Assert.Equal(6, boxH.bonusWeightList.Length);
		Assert.Equal(new Vector2(10, 20), boxH.bonusCountRangeList[(int)BonusType.MONEY]);
		Assert.Equal(5, OthersPropertyData.getCareerG_bonusBoxProperty().bonusCountRangeList.Length);
		GameData.currentMission = 0;
	}

	[Fact]
	public void EndlessFilesGivePresetWavesAndHighwaySections()
	{
		// Clearing the static list first ensures the assertions see what this parse built.
		ZombieData.endless_presetWaveList = null;
		DataParser.parseEndless_Gunner();
		ZombieWaveData[,] presets = ZombieData.endless_presetWaveList;
		Assert.Equal(3, presets.GetLength(0));
		Assert.Equal(5, presets.GetLength(1));
		Assert.Equal(new int[] { 20, 20 }, presets[1, 0].amountsList);
		Assert.Equal(new int[] { 0, 0, 0, 0, 1, 1, 0, 0, 2 }, presets[2, 4].zombieTypeList);
		Assert.Equal(new List<float> { 0f, 1f }, presets[2, 4].subZombieProbabilityList[5]);

		H_Data.endless_DataList = null;
		DataParser.parseEndless_Highway();
		List<H_SectionData> stage = H_Data.getEndlessSections(3);
		// Only one endless highway entry is parsed, yet stage 3 still gets its three sections.
		Assert.Single(H_Data.endless_DataList);
		Assert.Equal(3, stage.Count);
		Assert.Equal(40f, stage[2].carSpeed);
		Assert.Equal(new Vector2(300, 350), stage[1].attackZombieSpaceRange);
		Assert.Equal(new float[] { 0.5f, 0.2f, 0.3f }, stage[2].roadBlockTypeList);
	}
}
