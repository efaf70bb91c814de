/*
 * Fires the rocket launcher, the GreatWeaponType.ROCKET heavy weapon. Each tap launches one Rocket
 * from the ROCKET pool at rocketEmitPos toward whatever lies under the screen centre (or
 * distanceToAlive along the view when nothing does), and spends one of remainAmounts. The last
 * rocket disables input until ammo is added; otherwise the launcher reloads for property_rate
 * seconds. show keeps the reload clock counting while the weapon is put away.
 */
using UnityEngine;

public class RocketEmitter : Emitter
{
	public float property_damage = 5;
	public int property_amounts = 10;
	public float property_damageRadius = 5;
	/// <summary>
	/// Seconds between rockets; init copies it into loadingTime.
	/// </summary>
	public float property_rate = 1;

	public Transform rocketEmitPos;

	private int remainAmounts;

	protected override void init()
	{
		if(!isInit)
		{
			isInit = true;
			if(GameController.isPropertyGetFromDataStore)
			{
				WeaponProperty property = GameController.getRocketProperty(GreatWeaponType.ROCKET);
				property_damage = property.damage;
				property_amounts = property.amounts;
				property_damageRadius = property.damgeRadius;
				property_rate = property.rate;
			}
			loadingTime = property_rate;

			remainAmounts = property_amounts;
		}
	}

	private void emit()
	{
		GameObject ob = MonoInstance<FactoryController>.instance.create(ObjectType.ROCKET, rocketEmitPos.position);
		Rocket rocket = ob.GetComponent<Rocket>();
		rocket.emitter = this;

		Vector3 targetPos;
		Camera cam = Camera.main;
		Ray ray = cam.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit))
		{
			targetPos = hit.point;
		}
		else
		{
			targetPos = ray.origin + ray.direction * rocket.distanceToAlive;
		}
		rocket.shoot(targetPos - rocketEmitPos.position);
	}

	public override void onAddAmmo(int count)
	{
		remainAmounts += count;
		if(remainAmounts > property_amounts)
		{
			remainAmounts = property_amounts;
		}
		if(emitterInput != null && emitterInput.emitter == this)
		{
			if(state != EmitterState.LOADING)
			{
				emitterInput.enableInput();
			}
			UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
		}
	}

	public override void onSingleEmit()
	{
		if(state == EmitterState.LOADING || remainAmounts <= 0)
		{
			return;
		}

		emit();

		remainAmounts--;
		if(remainAmounts <= 0)
		{
			emitterInput.disableInput();
			MonoInstance<InfoHintController>.instance.showTxt("No Ammo.", 2);
			remainAmounts = 0;
		}
		else
		{
			timeFlag = 0;
			emitterInput.disableInput();
			changeState(EmitterState.LOADING);
			MonoInstance<WeaponReloadView>.instance.show();
		}
		UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);

		MonoInstance<TaskSystem>.instance.onUseGreatWeapon();
		MonoInstance<AudioController>.instance.play(AudioType.ROCKED_FIRE);
		MonoInstance<CameraController>.instance.rocketEmitShake();
	}

	public override void reset()
	{
		base.reset();
		remainAmounts = property_amounts;
	}

	public override void show()
	{
		base.show();

		UIPlaying.instance.enableSecondMagazine(false);

		if(state == EmitterState.LOADING)
		{
			timeFlag += Time.time - hideTime;
			if(timeFlag > loadingTime)
			{
				emitterInput.enableInput();
				changeState(EmitterState.NULL);
			}
			else
			{
				emitterInput.disableInput();
				MonoInstance<WeaponReloadView>.instance.show();
			}
		}
		else
		{
			if(remainAmounts <= 0)
			{
				emitterInput.disableInput();
			}
			else
			{
				emitterInput.enableInput();
			}
		}

		UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
	}

	private void Start()
	{
		init();
	}

	private void Update()
	{
		if(state == EmitterState.LOADING)
		{
			timeFlag += Time.deltaTime;
			if(timeFlag > loadingTime)
			{
				timeFlag = 0;
				emitterInput.enableInput();
				changeState(EmitterState.NULL);
				MonoInstance<WeaponReloadView>.instance.hide();
			}
		}
	}
}
