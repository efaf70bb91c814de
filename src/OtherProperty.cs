/*
 * A plain record of tunable stats for non-player objects: level cap, damage and radius, trigger
 * size, health, bonus chance, and per-bonus weights and count ranges; ToString formats them for
 * logging.
 */
using UnityEngine;

public class OtherProperty {
	public int maxLevel;
	public float damage;
	public float damageRadius;
	public float triggerSize;
	public float health;//for oilbox
	public float probabilityBonus;
	public float[] bonusWeightList;
	public Vector2[] bonusCountRangeList;

	public override string ToString (){
		return "OtherProperty{maxLevel:" +  maxLevel + 
			" | damage:" + damage +
			" | damageRadius:" + damageRadius +
			" | triggerSize:" + triggerSize +
			" | health:" + health +
			" | probabilityBonus:" + probabilityBonus +
			" | bonusWeightList:" + DebugHelper.arrayToString<float>(bonusWeightList) +
			" | bonusCountRangeList:" + DebugHelper.vec2Array2str(bonusCountRangeList) +  " | }";
	}
	/**
	 * constructors
	 */
	public OtherProperty(){}
	public OtherProperty(int _maxLevel , float _damage , float _damageRadius , float _triggerSize , float _health , 
	                    float _probabilityBonus , float[] _bonusWeightList , Vector2[] _bonusCountRangeList){
		maxLevel = _maxLevel;
		damage = _damage;
		damageRadius = _damageRadius;
		triggerSize = _triggerSize;
		health = _health;
		probabilityBonus = _probabilityBonus;
		// Arrays are kept by reference, so later changes to the caller's arrays show up here.
		bonusWeightList = _bonusWeightList;
		bonusCountRangeList = _bonusCountRangeList;
	}
}
