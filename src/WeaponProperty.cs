/*
 * Holds one row of weapon data: an integer amount plus seven float stats, in the same order as the
 * '#'-separated columns that WeaponDataParser reads. The parser uses the empty constructor and
 * assigns the fields one by one. The full constructor sets all eight fields at once, and ToString
 * prints every field for logging.
 */
using UnityEngine;

public class WeaponProperty  {

	public int amounts;
	public float magazineSize;
	public float damage;
	public float damgeRadius;
	public float attackRange;
	public float rate;
	public float accuracy;
	public float controlTime;

	public WeaponProperty()
	{
	}

	public WeaponProperty(int _amounts, float _magazineSize, float _damage,
	                      float _damgeRadius, float _attackRange, float _rate, float _accuracy,float _controlTime)
	{
		amounts = _amounts;

		magazineSize = _magazineSize;
		damage = _damage;
		damgeRadius = _damgeRadius;

		attackRange = _attackRange;
		rate = _rate;
		accuracy = _accuracy;

		controlTime = _controlTime;
	}

	public override string ToString ()
	{
		return "WeaponProperty{" +
			"amounts:" + amounts + 
				" | magazineSize:" + magazineSize +
				" | damage:" + damage +" | damgeRadius:" + damgeRadius +
				" | attackRange:" + attackRange + " | rate:" + rate +
				" | accuracy:" + accuracy + " | controlTime:" + controlTime +
				"}";
	}
}
