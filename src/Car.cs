/*
 * Tracks the player vehicle's health. Start may load health and warning range from the data
 * tables, then passes the warning range to Warning and Radar. onAttacked lowers health, stops it
 * at zero, sets hasDie and triggers game over. reset and addHealth refill health up to
 * property_health, and the camera reads hasDie to stop taking input.
 */
using UnityEngine;
public class Car : MonoInstance<Car>
{
	/// <summary>
	/// Current health, between 0 and property_health.
	/// </summary>
	public float healFlag;
	public bool hasDie = false;
	
	//data
	public float property_health = 100;
	public float property_weight = 10;
	public float property_warnigRange = 5;//这里主要用于警示
	
	void Start()
	{
		if(GameController.isPropertyGetFromDataStore)
		{
			//getall car property from carLevelList
			int[] levels = MathHelper.get2DArrayLine<int>(GameController.carLevelList,GameController.carType);
			CarProperty cp = PropertyData.getAllCarProperty(GameController.carType,levels);
			
			property_health = cp.health;
			property_warnigRange = cp.warnigRange;
		}
		
		healFlag = property_health;
		MonoInstance<Warning>.instance.setWarningRange(property_warnigRange);
		MonoInstance<Radar>.instance.setWarningRange(property_warnigRange);
	}
	
	public void reset()
	{
		healFlag = property_health;
		UIPlaying.instance.updateHealth(healFlag,property_health);
		hasDie = false;
	}
	public bool hasDamaged()
	{
		// A tolerance instead of an exact comparison decides whether any damage has been taken.
		if(Mathf.Abs(property_health - healFlag) > 0.001f)
			return true;
		else
			return false;
	}
	public void onAttacked(float damage)
	{
		// Hits after game over or once health is at zero are ignored, so onGameOver(false) fires
		// once per life.
		if(!MonoInstance<GameStateController>.instance.hasOver &&healFlag>0)
		{	
			healFlag -= damage;
			if(healFlag<=0)
			{
				hasDie = true;
				MonoInstance<GameStateController>.instance.onGameOver(false);
				// Set to zero after game over so the UI and tutorial get zero instead of a
				// negative value.
				healFlag = 0;	
			}
			UIPlaying.instance.updateHealth(healFlag,property_health);
		
			// Passes the health left as a fraction from 0 to 1.
			MonoInstance<TutorialController>.instance.onGunnerCarDamage(healFlag/property_health);
		}
	}
	
	public void addHealth(float h)
	{
		healFlag += h;
		if(healFlag > property_health)
			healFlag = property_health;
		UIPlaying.instance.updateHealth(healFlag,property_health);
	}
}
