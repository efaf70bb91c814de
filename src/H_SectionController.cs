/*
 * Tracks which section of the highway run the car is in, and gives the spawners random parameters
 * drawn from that section. Awake loads either the endless sections for stage 0 or the sections of
 * the current level. Update adds the taximeter's deltaMove to distanceFlag, ends the obstacle-free
 * safety stretch once distanceFlag passes safetyLength, and moves to the next section once it
 * passes length. Each new section resets distanceFlag, turns the safety stretch on and sets the
 * car's speed. Start depends on currentSection already being set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_SectionController : MonoInstance<H_SectionController> {
	[System.NonSerialized]
	public H_LevelData levelData;
	[System.NonSerialized]
	public H_SectionData[] sectionsData;
	[System.NonSerialized]
	public H_SectionData currentSection;
	[System.NonSerialized]
	public List<H_SectionData> endless_sectionsData;
	
	/// <summary>
	/// Index into endless_sectionsData in endless mode, or into sectionsData otherwise.
	/// </summary>
	public int currentSectionIndex;
	/// <summary>
	/// Distance covered inside the current section. It is set back to 0 at each new section.
	/// </summary>
	public float distanceFlag;
	/// <summary>
	/// True while the current section is still inside its safety stretch. The first section after
	/// reset does not get one.
	/// </summary>
	public bool isSafetySection;
	
	public bool isInterpolation;
	
	private void Awake()
	{
		base.Awake();
		Debug.Log("base.gameObject.name============"+base.gameObject.name+"instance=="+MonoInstance<H_GameStateController>.GetInstance());
			
		
		if(GameController.gameMode == GameMode.ENDLESS_H)
		{
			endless_sectionsData = H_Data.getEndlessSections(0);
			currentSection = endless_sectionsData[currentSectionIndex];
		}
		else
		{
			levelData = H_Data.getLevelData(GameController.getHighwayLevelIndex());
			sectionsData = levelData.sectionList;
			currentSection = sectionsData[currentSectionIndex];
		}
		
		
	}
	
	public float getAttackZombieCreateSpace()
	{
		Vector2 range = currentSection.attackZombieSpaceRange;
		return Random.Range(range.x, range.y);
	}
	
	public float getBonusZombieCreateSpace()
	{
		Vector2 range = currentSection.bonusZombieSpaceRange;
		return Random.Range(range.x, range.y);
	}
	
	public int getCreateAttackZombieType()
	{
		// Callers treat -1 as "spawn nothing".
		if(MathHelper.isProbabilityListAvaliable(currentSection.attackZombieTypeList))
			return MathHelper.getRandomByProbalility(currentSection.attackZombieTypeList);
		else
			return -1;
	}
	
	public int getCreateRoadBlockType()
	{
		if(MathHelper.isProbabilityListAvaliable(currentSection.roadBlockTypeList))
			return MathHelper.getRandomByProbalility(currentSection.roadBlockTypeList);
		else
			return -1;
	}
	
	public float getRoadBlockCreateSpace()
	{
		// The spacing range moves from its start value to its end value as the section progresses.
		// For example, start (20,40), end (10,20) and progress 0.5 give (15,30).
		Vector2 range = Vector2.Lerp(currentSection.roadBlockSpaceRangeStart, currentSection.roadBlockSpaceRangeEnd, getSectionProgress());
		if(isSafetySection)
		{
			// During the safety stretch, the distance still left in it is added to both ends of
			// the range. For example, safetyLength 100 and distanceFlag 30 add 70, turning (15,30)
			// into (85,100).
			float length = Mathf.Clamp(currentSection.safetyLength - distanceFlag, 0, currentSection.safetyLength);
			range = range + length*Vector2.one; 
		}
		
		return Random.Range(range.x, range.y);
	}
	
	private float getSectionProgress()
	{
		return Mathf.Clamp01((distanceFlag/currentSection.length));
	}
	
	public void reset()
	{
		distanceFlag = 0;
		currentSectionIndex = 0;
		isSafetySection = false;
		
		// Endless mode reloads the stage 0 sections, because startNewSection may have switched to
		// a later stage.
		if(MonoInstance<H_GameStateController>.instance.isEndless)
		{
			endless_sectionsData = H_Data.getEndlessSections(0);
			currentSection = endless_sectionsData[currentSectionIndex];
		}
		else
		{
			currentSection = sectionsData[currentSectionIndex];
		}
		
		
		isInterpolation = false;
	}
	
	private void Start()
	{
		MonoInstance<H_Car>.GetInstance().setNormalSpeed(currentSection.carSpeed);
	}
	/// <summary>
	/// Called from Update when distanceFlag passes the section length. It moves to the next section
	/// and updates the car speed.
	/// </summary>
	private void startNewSection()
	{
		distanceFlag = 0;
		
		isSafetySection = true;
		currentSectionIndex++;
		if(MonoInstance<H_GameStateController>.instance.isEndless)
		{
			if(currentSectionIndex>=endless_sectionsData.Count)
			{
				// Running off the end of a stage's sections moves on to the next endless stage and
				// restarts at section 0.
				MonoInstance<H_GameStateController>.instance.endlessStage++;
				MonoInstance<H_GameStateController>.instance.onNewStage();
				
				
				if(MonoInstance<H_GameStateController>.instance.endlessStage<H_Data.endless_DataList.Length)
				{
					endless_sectionsData = H_Data.getEndlessSections(MonoInstance<H_GameStateController>.instance.endlessStage);
				}		
				else
				{
					// After the data runs out, stages alternate between the last two entries by
					// parity. With 5 entries, stage 5 uses entry 3, stage 6 uses entry 4, stage 7
					// uses entry 3 again, and so on.
					if((MonoInstance<H_GameStateController>.instance.endlessStage%2) == (H_Data.endless_DataList.Length%2))
					{
						endless_sectionsData = H_Data.getEndlessSections(H_Data.endless_DataList.Length-2);
					}
					else
						endless_sectionsData = H_Data.getEndlessSections(H_Data.endless_DataList.Length-1);
				}
				currentSectionIndex = 0;
				if(GameController.isLog)
					Debug.Log("new stage");
			}
			
			currentSection = endless_sectionsData[currentSectionIndex];
		}
		else
		{
			// In level mode the index is clamped, so after the last section the level keeps
			// repeating that last section.
			currentSectionIndex = Mathf.Clamp(currentSectionIndex, 0, sectionsData.Length-1);
			currentSection = sectionsData[currentSectionIndex];
		}
		
		
			MonoInstance<H_Car>.instance.setNormalSpeed(currentSection.carSpeed);
	}
	
	private void Update()
	{
		distanceFlag += MonoInstance<H_Taximeter>.instance.deltaMove;
		
		if(isSafetySection)
		{
			if(distanceFlag>currentSection.safetyLength)
				isSafetySection = false;
		}
		
		if(distanceFlag>currentSection.length)
		{
			startNewSection();
		}
	}
	
}
