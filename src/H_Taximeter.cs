/*
 * Measures road distance each frame and drives what depends on it. Update turns car speed into
 * deltaMove and adds it to distance unless game progress is paused. It also feeds the task system
 * and fires the registered distance events. In endless mode it shows 1000 m milestones and a
 * new-record hint. In level mode it triggers arrival and the final stretch. It also shows a bonus
 * box at random intervals. Start sets the level length from the section lengths, and reset
 * prepares everything for a new run.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_Taximeter : MonoInstance<H_Taximeter> {
	public const float FINNAL_NEED_EMPTY_DISTANCE = 300;//最终需要清集僵尸数量的区域的长度
	
	/// <summary>
	/// Distance needed to finish in level mode. It is the section lengths plus the final 300, added
	/// to any starting value.
	/// </summary>
	public float needRunMeters;
	/// <summary>
	/// Recomputed in Start as needRunMeters plus needRemainMeters.
	/// </summary>
	public float totalMeters = 2000f;
	public float needRemainMeters = 950;
	
	public bool hasArrived;
	
	public float distanceCreateBonusBoxFlag;
	public float distanceCreateBonusBox;
	/// <summary>
	/// A new bonus box interval is drawn between 900 and 1000 meters after each box.
	/// </summary>
	private Vector2 bonusBoxCreateRange = new Vector2(900, 1000);
	
	public H_BonusBox bounsBox;
	
	[System.NonSerialized]
	public List<DistanceEventObject> distanceEventOjList = new List<DistanceEventObject>();
	
	public bool willArrive;
	/// <summary>
	/// Starting at -300 makes the first endless 3D notice fire at distance 700, and each later one
	/// 1000 meters after the previous one.
	/// </summary>
	private float currentFlagBase_3DNotice = -FINNAL_NEED_EMPTY_DISTANCE;
	
	public GameObject ojTaxiemeterNotice;
	
	public float distance;
	public float deltaMove;
	private float currentFlagBase_uiNotice;
	
	private bool needHintNewRecord;
	
	public void registerDistanceEvent(DistanceEventObject eventOj)
	{
		distanceEventOjList.Add(eventOj);
	}
	
	
	
	public void reset()
	{
		willArrive = false;
		hasArrived = false;
		animation.Stop();
		transform.position = new Vector3(transform.position.x, 1.1f, transform.position.z);
		
		distance = 0;
		deltaMove = 0;
		currentFlagBase_3DNotice = -FINNAL_NEED_EMPTY_DISTANCE;
		currentFlagBase_uiNotice = 0;
		distanceCreateBonusBoxFlag = 0;
		bounsBox.hide();
		//--------distance event-----
		for(int i=distanceEventOjList.Count-1; i>=0; i--)
		{
			if(distanceEventOjList[i].isOnceNotify)
			{
				distanceEventOjList.RemoveAt(i);
			}
			else
				distanceEventOjList[i].reset();
		}
		if(!MonoInstance<H_GameStateController>.instance.isEndless)
			H_UIPlaying.instance.refreshCareerProgress(0);
		ojTaxiemeterNotice.SetActiveRecursively(false);
		needHintNewRecord = true;
		// No new-record hint is shown when there is no previous best.
		if(GameData.endless_H_max_distance == 0)
			needHintNewRecord = false;
	}
	
	// Use this for initialization
	void Start () {
		distance = 0;
		if(!MonoInstance<H_GameStateController>.instance.isEndless)
		{
			// sectionsData is filled in the section controller's Awake, which runs before this
			// Start.
			for(int i=0; i<MonoInstance<H_SectionController>.instance.sectionsData.Length; i++)
			{
				needRunMeters += MonoInstance<H_SectionController>.instance.sectionsData[i].length;
			}
			
			// For example, sections of 1000 and 1500 starting from 0 give 2800. Distance events
			// and bonus boxes stop at 2500, and arrival happens at 2800.
			needRunMeters += FINNAL_NEED_EMPTY_DISTANCE;
		}
		
		totalMeters = needRunMeters+needRemainMeters;
		
		distanceCreateBonusBox = Random.Range(bonusBoxCreateRange.x, bonusBoxCreateRange.y);
		
		needHintNewRecord = true;
		if(GameData.endless_H_max_distance == 0)
			needHintNewRecord = false;

	}
	
	void Update () {
		
		// deltaMove is computed even while paused, and the task system still receives it.
		deltaMove = H_Car.speed_Z * Time.deltaTime;
		if(!MonoInstance<H_GameStateController>.instance.isPauseGameProgress)
		{
			distance += deltaMove;
			H_UIPlaying.instance.refreshDistance(distance);
		}
		
		MonoInstance<H_TaskSystem>.instance.onDistanceUpdate(deltaMove);
		
		//--------distance event-----
		if(!willArrive && !MonoInstance<H_GameStateController>.instance.isPauseGameProgress)
		{
			// Walks backwards because one-shot events are removed while the loop runs.
			for(int i=distanceEventOjList.Count-1; i>=0; i--)
			{
				if(distanceEventOjList[i].isReady(deltaMove))
				{
					distanceEventOjList[i].onDistance();
					if(distanceEventOjList[i].isOnceNotify)
					{
						distanceEventOjList.RemoveAt(i);
					}
					else
						distanceEventOjList[i].reset();
				}
				
			}
		}
		//-------提示信息----------
		if(MonoInstance<H_GameStateController>.instance.isEndless)
		{
			if(distance-currentFlagBase_3DNotice >=1000f)
			{
				currentFlagBase_3DNotice = distance;
				ojTaxiemeterNotice.SetActiveRecursively(true);
				ojTaxiemeterNotice.transform.position = new Vector3(0,0,FINNAL_NEED_EMPTY_DISTANCE);
			}
			
			
			// The UI hint uses its own base, starting from 0, so its first hint comes at 1000
			// meters rather than 700.
			if(distance-currentFlagBase_uiNotice >= 1000f)
			{
				currentFlagBase_uiNotice = distance;
				H_UIPlaying.instance.showDistanceHint(distance);
			}
			
			
			if(needHintNewRecord && distance>GameData.endless_H_max_distance)
			{
				needHintNewRecord = false;
				H_UIPlaying.instance.showNewRecord();
			}
		}
			
		//-------到达----------
		if(!MonoInstance<H_GameStateController>.instance.isEndless)
		{
			if(!hasArrived && distance>needRunMeters)
			{
				hasArrived = true;
				MonoInstance<H_Car>.instance.onArrive();
			}
			
			
			// Entering the final 300 meters sets willArrive, which stops distance events and bonus
			// boxes and shows the notice.
			if(!willArrive && distance>needRunMeters-FINNAL_NEED_EMPTY_DISTANCE)
			{
				willArrive = true;
				ojTaxiemeterNotice.SetActiveRecursively(true);
				ojTaxiemeterNotice.transform.position = new Vector3(0,0,FINNAL_NEED_EMPTY_DISTANCE);
			}
		}
		
		//--------宝箱------------
		if(!MonoInstance<H_GameStateController>.instance.isPauseGameProgress)
			distanceCreateBonusBoxFlag += deltaMove;
		
		if(!willArrive && !MonoInstance<H_GameStateController>.instance.isPauseGameProgress && distanceCreateBonusBoxFlag>distanceCreateBonusBox)
		{
			distanceCreateBonusBoxFlag = 0;
			distanceCreateBonusBox = Random.Range(bonusBoxCreateRange.x, bonusBoxCreateRange.y);
			// Shown at a random lane x at z 200.
			bounsBox.show(new Vector3(H_CreatePosHelper.getRandomXPos(200f), 0, 200));
		}
		
		if(!MonoInstance<H_GameStateController>.instance.isEndless)
			H_UIPlaying.instance.refreshCareerProgress(distance/needRunMeters);
		
	}
}
