/*
 * Drives the flamethrower. While it emits, Update drains remainMagazineSize, which counts seconds
 * of fuel; when the fuel runs out, the weapon either stops for good or spends one of remainAmounts
 * to start a timed reload. The particle system and FlameRocket, which casts the damage rays, are
 * switched on and off with the state. show and hide keep the reload clock counting while the
 * weapon is put away, and refresh the magazine display and attack range marker.
 */
using UnityEngine;

public class FlameEmitter : Emitter
{
    public FlameRocket flame;

	//other
	public float property_damage = 5f;
	public int property_amounts = 100;
	/// <summary>
	/// Fuel per load in seconds of burning, since Update subtracts Time.deltaTime from it.
	/// </summary>
	public float property_magazineSize = 5f;
	public float property_attackRange = 8;

	private int remainAmounts = 0;
	private float remainMagazineSize = 0;
	
	public override void hide()
	{
		base.hide();
		if(state == EmitterState.EMITING)
		{
			flame.particleSystem.Stop();
			flame.enabled = false;
			changeState(EmitterState.NULL);
			MonoInstance<AudioController>.instance.stop(AudioType.FLAME_FIRE);
		}
		MonoInstance<AttackRange>.instance.hide();
	}
	
	protected override void init()
	{
        if (isInit == false)
        {
            isInit = true;
            if (GameController.isPropertyGetFromDataStore)
            {
                WeaponProperty wp = GameController.getRocketProperty(GreatWeaponType.FLAME);
                property_damage = wp.damage;
                property_amounts = wp.amounts;
                property_magazineSize = wp.magazineSize;
                property_attackRange = wp.attackRange;
            }
            
            remainAmounts = property_amounts;
            remainMagazineSize = property_magazineSize;
            // Lifetime is range divided by particle speed, so flames travel about
            // property_attackRange; range 8 at speed 16 gives 0.5 seconds.
            flame.particleSystem.startLifetime = property_attackRange / flame.particleSystem.startSpeed;
        }
	}

	public override void onAddAmmo(int count)
	{
		// This branch handles a fully spent weapon: no spare loads and an empty tank. Adding ammo
		// refills the tank directly and spends one of the added loads on it, so count 3 leaves two
		// spare loads and a full tank.
		if (remainAmounts <= 0 && Mathf.Abs(remainMagazineSize) < 0.0001f)
		{
			remainAmounts += count;

			if (remainAmounts > 0)
			{
				remainAmounts --;	//会触发reload
			}

			remainMagazineSize = property_magazineSize;
		}
		else
		{
			remainAmounts += count;
		}

		if (remainAmounts > property_amounts)
		{
			remainAmounts = property_amounts;
		}
		// Input and display are changed only when this emitter is the one currently bound to the
		// input.
		if(emitterInput != null && emitterInput.emitter == this)
		{
			emitterInput.enableInput();

			UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
			UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);
		}
	}

	public override void onEndPersistEmit()
	{
		if(state == EmitterState.LOADING)
		{
			return;
		}
		flame.particleSystem.Stop();
		flame.enabled = false;
		changeState(EmitterState.NULL);

		MonoInstance<AudioController>.instance.stop(AudioType.FLAME_FIRE);
	}
	
	public override void onStartPersistEmit()
	{
		flame.particleSystem.Play();
		flame.enabled = true;
		changeState(EmitterState.EMITING);

		MonoInstance<TaskSystem>.instance.onUseGreatWeapon();
		MonoInstance<AudioController>.instance.play(AudioType.FLAME_FIRE);

	}

	public override void reload()
	{
		// A manual reload needs a spare load and a tank not already full to within 0.01 seconds,
		// and does nothing while LOADING.
		if(state != EmitterState.LOADING && remainAmounts > 0 && Mathf.Abs(remainMagazineSize - property_magazineSize) >= 0.01f)
		{
			flame.particleSystem.Stop();
			flame.enabled = false;
			remainAmounts --;
			emitterInput.disableInput();
			timeFlag = 0f;
			changeState(EmitterState.LOADING);
			MonoInstance<WeaponReloadView>.instance.show();

			MonoInstance<AudioController>.instance.stop(AudioType.FLAME_FIRE);
		}
	}
	
	public override void reset()
	{
		base.reset();
		remainAmounts = property_amounts;
		remainMagazineSize = property_magazineSize;
	}

	public override void show()
	{
		base.show();

		UIPlaying.instance.enableSecondMagazine(true);

		if(state == EmitterState.LOADING)
		{
			// Adds the time spent hidden to the reload clock so a reload can finish while the
			// weapon is away; 1 second loaded before hiding plus 2 hidden, against loadingTime
			// 2.5, completes it here.
			timeFlag += Time.time - this.hideTime;
			if(timeFlag > loadingTime)
			{
				remainMagazineSize = property_magazineSize;

				emitterInput.enableInput();
				timeFlag = 0f;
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
			timeFlag = 0;
			changeState(EmitterState.NULL);
			if(remainAmounts <= 0 && Mathf.Abs(remainMagazineSize) < 0.0001f)
				 emitterInput.disableInput();
			else
				 emitterInput.enableInput();
		}

		UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
		UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);

		//show attack range
		MonoInstance<AttackRange>.instance.show(property_attackRange);
	}

	// Use this for initialization
	private void Start ()
	{
        init();
	}
	
	// Update is called once per frame
	private void Update ()
	{
		switch(state)
		{
			case EmitterState.EMITING:
				remainMagazineSize -= Time.deltaTime;
				// When the tank runs dry this frame, fuel is clamped to zero. With no spare loads
				// the weapon goes idle with input off; otherwise a load is spent and reloading
				// begins.
				if(remainMagazineSize < 0f)
				{
					remainMagazineSize = 0f;
					
					if(remainAmounts <= 0)
					{
						emitterInput.disableInput();
						changeState(EmitterState.NULL);

						MonoInstance<InfoHintController>.instance.showTxt("No Ammo.", 2f);
						remainAmounts = 0;
					}
					else
					{
						emitterInput.disableInput();
						timeFlag = 0f;
						changeState(EmitterState.LOADING);
						MonoInstance<WeaponReloadView>.instance.show();

						remainAmounts --;
					}
					
					flame.particleSystem.Stop();
					flame.enabled = false;

					MonoInstance<AudioController>.instance.stop(AudioType.FLAME_FIRE);
				}

				UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);

				break;
				
			case EmitterState.LOADING:
				timeFlag += Time.deltaTime;
				// Once the reload time has passed, the tank refills, input returns and the reload
				// indicator hides.
				if(timeFlag > loadingTime)
				{
					remainMagazineSize = property_magazineSize;

					emitterInput.enableInput();
					timeFlag = 0f;
					changeState(EmitterState.NULL);

					UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);
					UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
					MonoInstance<WeaponReloadView>.instance.hide();
				}
				break;
		}
	}
}
