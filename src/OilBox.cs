/*
 * An explosive barrel. Flame and laser damage are per-second rates, scaled by the frame time and
 * taken from healthFlag; at zero it runs the over handler, which also explodes, and otherwise the
 * hit handler. When the data store is on, its stats are loaded by endless stage or for career
 * mode, and in endless mode they are loaded again on reset. Being shot also plays a sound.
 */
using UnityEngine;

public class OilBox : AccessedSceneObject {

	public override void onFlameBurn(float damage)
	{
		float time = Time.deltaTime;
		// For example, a damage rate of 30 at 60 fps removes 0.5 health per frame.
		healthFlag -= time * damage;
		if (healthFlag <= 0)
			onInternalOver();
		else
			onInternalHited(ObjectType.NULL_START, transform.position);
		
	}
	
	public override void onLaserHit(float damage)
	{
		float time = Time.deltaTime;
		healthFlag -= time * damage;
		if (healthFlag <= 0)
			onInternalOver();
		else
			onInternalHited(ObjectType.NULL_START, transform.position);
		
	}
	
	protected override void onInternalOver ()
	{
		base.onInternalOver();
		explosion();
	}

	protected override void onInternalKillOther (CollideObject co)
	{
		// Objects killed by the explosion get no particular death type.
		co.dieType = ZombieDieType.NULL;
	}

	public override void onShoot (Vector3 point, float damage)
	{
		base.onShoot (point, damage);
		MonoInstance<AudioController>.instance.play(AudioType.SHOOT_OILBOX);
	}

	void Start () {
		updateProperty();

		// Set after updateProperty so it starts from the loaded health.
		healthFlag = health;
	}
	
	void updateProperty(){
		if(GameController.isPropertyGetFromDataStore){
			OtherProperty property;
			if(MonoInstance<GameStateController>.instance.isEndless){
				property = OthersPropertyData.getOilBoxPropertyByIndex(MonoInstance<GameStateController>.instance.endlessStage);
			}else{
				property = OthersPropertyData.getCareerOilBoxProperty();
			}
			
			// Rounded because the stored health is a float and this field takes an int.
			health = Mathf.RoundToInt(property.health);
			
			damage = property.damage;
			
			damageRange = property.damageRadius;
		}
		
	}

    public override void reset()
    {
		if(MonoInstance<GameStateController>.instance.isEndless){
			updateProperty();
		}
        base.reset();
    }


}
