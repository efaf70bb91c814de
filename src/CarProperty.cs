/// <summary>
/// Holds one car's stat values, filled by CarDataParser or by a constructor; every constructor sets
/// warnigRange to 10 and speedUpAmounts to 2, and only the six-argument one overwrites them.
/// </summary>
public class CarProperty {
	public float health;
	public int H_damage;//枪伤害加成百分比
	public int H_health;//生命加成
	public float H_weight;//重量加成
	
	public float warnigRange;//警告区，在该区域报警
	public int speedUpAmounts;//速度档位数
	
	
	public CarProperty ()
	{
		warnigRange = 10;
		speedUpAmounts = 2;
	}
	public CarProperty(float _health,int _H_damage,int _H_health,float _H_weight)
	{
		warnigRange = 10;
		speedUpAmounts = 2;
		health = _health;
		H_damage = _H_damage;
		H_health = _H_health;
		H_weight = _H_weight;
	}
	
	public CarProperty(float _health,int _H_damage,int _H_health,float _H_weight,float _warnigRange,int _speedUpAmounts)
	{
		warnigRange = 10;
		speedUpAmounts = 2;
		health = _health;
		H_damage = _H_damage;
		H_health = _H_health;
		H_weight = _H_weight;
		warnigRange = _warnigRange;
		speedUpAmounts = _speedUpAmounts;
	}
	
	/// <summary>
	/// Lists all six fields in declaration order.
	/// </summary>
	public override string ToString ()
	{
		return "CarProperty{health:"+health+" | H_damage:"+H_damage+" | H_health:"+H_health+" | H_weight:"+H_weight
				+" | warnigRange:"+warnigRange+" | speedUpAmounts:"+speedUpAmounts+"}";
	}
}
