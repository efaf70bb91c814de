/*
 * Plain data for one highway section. It holds the section length, the obstacle-free safety
 * length, spacing ranges, probability lists for road block and attack zombie types, and the car
 * speed. The section controller reads the spacing ranges as (min, max) for Random.Range. lerp
 * builds a section partway between two others, and ToString formats the fields for debug logs.
 */
using UnityEngine;

public class H_SectionData {
	
	public float length;
	public float safetyLength;//无障碍路段长度
	public Vector2 bonusZombieSpaceRange;
	public float[] roadBlockTypeList;
	/// <summary>
	/// Road block spacing range at the start of the section. The controller blends it toward
	/// roadBlockSpaceRangeEnd as distance through the section grows.
	/// </summary>
	public Vector2 roadBlockSpaceRangeStart;
	public Vector2 roadBlockSpaceRangeEnd;
	public float[] attackZombieTypeList;
	public Vector2 attackZombieSpaceRange;
	
	/// <summary>
	/// Passed to the car's setNormalSpeed when this section becomes current.
	/// </summary>
	public float carSpeed;

	public H_SectionData()
	{
		
	}
	
	/// <summary>
	/// lerp depends on this parameter order, so the two must change together.
	/// </summary>
	public H_SectionData(float _length,
						 float _safetyLength,
						 Vector2 _bonusZombieSpaceRange,
						
						 float[] _roadBlockTypeList,
						 Vector2 _roadBlockSpaceRangeStart,
						 Vector2 _roadBlockSpaceRangeEnd,
						
						 float[] _attackZombieTypeList,
						 Vector2 _attackZombieSapceRange,
						
						 float _carSpeed
		)
	{
		length = _length;
		safetyLength = _safetyLength;
		bonusZombieSpaceRange = _bonusZombieSpaceRange;
		
		roadBlockTypeList = _roadBlockTypeList;
		roadBlockSpaceRangeStart = _roadBlockSpaceRangeStart;
		roadBlockSpaceRangeEnd = _roadBlockSpaceRangeEnd;
		
		attackZombieTypeList = _attackZombieTypeList;
		attackZombieSpaceRange = _attackZombieSapceRange;
		
		carSpeed = _carSpeed;
	}
	
	/// <summary>
	/// Blends every field from _from toward _to. Unity's Lerp clamps t to 0..1, so t=0 copies
	/// _from's values and t=1 gives _to's. For example, lengths 1000 and 2000 at t 0.25 give 1250.
	/// The two probability lists are blended by MathHelper.lerpProbabilityList.
	/// </summary>
	public static H_SectionData lerp(H_SectionData _from, H_SectionData _to, float t)
	{
		return new H_SectionData(
			
			Mathf.Lerp(_from.length, _to.length, t),
			Mathf.Lerp(_from.safetyLength, _to.safetyLength, t),
			Vector2.Lerp(_from.bonusZombieSpaceRange, _to.bonusZombieSpaceRange, t),
			
			MathHelper.lerpProbabilityList(_from.roadBlockTypeList, _to.roadBlockTypeList, t),
			Vector2.Lerp(_from.roadBlockSpaceRangeStart, _to.roadBlockSpaceRangeStart, t),
			Vector2.Lerp(_from.roadBlockSpaceRangeEnd, _to.roadBlockSpaceRangeEnd, t),
			
			
			
			MathHelper.lerpProbabilityList(_from.attackZombieTypeList,_to.attackZombieTypeList,t),
			Vector2.Lerp(_from.attackZombieSpaceRange, _to.attackZombieSpaceRange, t),
			Mathf.Lerp(_from.carSpeed, _to.carSpeed, t)
			
		);
		
	}
	
	
	public override string ToString() {
	    return "H_SectionData{"+"length:"+length+" | "+
			"safetyLength:"+safetyLength+" | "+
			"bonusZombieSpaceRange:"+bonusZombieSpaceRange+" | "+
			"roadBlockTypeList:"+DebugHelper.arrayToString<float>(roadBlockTypeList)+" | "+
			"roadBlockSpaceRangeStart:"+roadBlockSpaceRangeStart+" | "+
			"roadBlockSpaceRangeEnd:"+roadBlockSpaceRangeEnd+" | "+
			"attackZombieTypeList:"+DebugHelper.arrayToString<float>(attackZombieTypeList)+" | "+
			"attackZombieSapceRange:"+attackZombieSpaceRange+"}";
	}
	
}
