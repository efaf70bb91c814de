/*
 * Tracks laser ammo on two levels: remainMagazineSize is a float measured in seconds of firing,
 * and remainAmounts counts whole refills of that magazine. Persist-emit start and end show or hide
 * the Laser, switch state and start or stop the laser sound. Update drains the magazine while
 * EMITING; when it runs dry it either stops the weapon (no refills left) or spends one refill and
 * enters LOADING, which refills the magazine after loadingTime. show() resumes a reload that was
 * still running when the weapon was hidden, and Start calls init so the remaining counts exist
 * before use.
 */
using UnityEngine;

/// <summary>
/// control the weapon emit, management of ammo.
/// </summary>
public class LaserEmitter : Emitter{

	public float	property_damage			= 40;		// every frame, damages to the target that bp hits
	public int 		property_amounts		= 100;		// initial amount of ammo( fixed )
	/// <summary>
	/// Measured in seconds, because Update subtracts Time.deltaTime from the remaining magazine;
	/// the default 5 gives five seconds of continuous firing per refill.
	/// </summary>
	public float	property_magazineSize	= 5;		// control the length of bullets emmit( from 0 to 5 )
	/// <summary>
	/// Laser uses this as the radius of its Physics.SphereCast.
	/// </summary>
	public float	property_attackWidth	= 0.5f;		// width of bullets emit 

	public Laser				laser;

	private int					remainAmounts;				// the number of bullets left ( same as the attribute )

	private float				remainMagazineSize;			// magazinesize left( same as the attribute )
	
	public override void hide()
	{
		base.hide();
		// Only an active beam is shut down here; a LOADING state is left untouched so show() can
		// carry on with the reload.
		if(state == EmitterState.EMITING)
		{
			laser.hide();
			changeState(EmitterState.NULL);
			AudioController.instance.stop(AudioType.LASER);
		}
	}

		
	protected override void init()
	{
		if(!isInit)
		{
			isInit = true;
			// Data store values replace the inspector defaults, with damgeRadius feeding the
			// attack width.
			if(GameController.isPropertyGetFromDataStore)					// get config from data store
			{
				WeaponProperty rocketProperty = GameController.getRocketProperty(GreatWeaponType.LASER);
				property_damage = rocketProperty.damage;
				property_amounts = rocketProperty.amounts;
				property_magazineSize = rocketProperty.magazineSize;
				property_attackWidth = rocketProperty.damgeRadius;
			}
			// Because of the isInit guard, a second call does not refill the counts; reset() does
			// that instead.
			remainAmounts = property_amounts;
			remainMagazineSize = property_magazineSize;
		}
	}
	
	public override void onAddAmmo(int count)
	{
		
		// With no refills and an empty magazine, one of the added refills goes straight into the
		// magazine so no reload is needed: 0 refills, empty magazine, add 3 gives 2 refills and a
		// full magazine.
		if(remainAmounts <= 0 && Mathf.Abs(remainMagazineSize ) < 0.0001f)	// if this weapon has consumed all its ammo
		{
			remainAmounts += count;
			if(remainAmounts > 0) remainAmounts--;
			remainMagazineSize = property_magazineSize;
		}
		else
		{
			remainAmounts += count;
		}
		
		// The refill count is clamped so it never goes above the initial amount.
		if(remainAmounts > property_amounts)
		{
			remainAmounts = property_amounts;
		}

		// Input and UI are only touched when this emitter is the one bound to the input.
		if(emitterInput != null && emitterInput.emitter == this)
		{
			emitterInput.enableInput();
			UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
			UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);
		}
	}


	public override void onEndPersistEmit()
	{
		// Releasing fire during a reload does nothing, so the reload and its disabled input stay
		// in place.
		if(state == EmitterState.LOADING)
			return;
		
		laser.hide();
		changeState(EmitterState.NULL);
		AudioController.instance.stop(AudioType.LASER);
	}
	public override void onStartPersistEmit()
	{
		laser.show();
		changeState(EmitterState.EMITING);
		TaskSystem.instance.onUseGreatWeapon();
		AudioController.instance.play(AudioType.LASER);
	}
	
	public override void reload()
	{
		// Reload needs a spare refill and a magazine that isn't full: 4.995 of 5 differs by 0.005,
		// below 0.01, so nothing happens.
		if(state != EmitterState.LOADING && remainAmounts > 0 && Mathf.Abs(remainMagazineSize - property_magazineSize) >= 0.01f)
		{
			laser.hide();
			remainAmounts--;

			emitterInput.disableInput();								// forbid input 

			timeFlag = 0;
			changeState(EmitterState.LOADING);

			WeaponReloadView.instance.show();
			AudioController.instance.stop(AudioType.LASER);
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
		
		if( state == EmitterState.LOADING )
		{
			// Time spent hidden counts toward the reload, so 0.5 s of loading before hiding plus
			// 1.5 s hidden gives 2.0 s.
			timeFlag += Time.time - hideTime;
			if( timeFlag > loadingTime)
			{
				remainMagazineSize = property_magazineSize;
				emitterInput.enableInput();
				timeFlag = 0;
				changeState(EmitterState.NULL);
			}
			else
			{
				emitterInput.disableInput();
				WeaponReloadView.instance.show();
			}
		}
		else
		{
			timeFlag = 0;
			changeState(EmitterState.NULL);

			// Same empty test as onAddAmmo: no refills and a magazine at zero keeps input off.
			if(remainAmounts <= 0 && Mathf.Abs(remainMagazineSize) < 0.0001f)
			{
				emitterInput.disableInput();
			}
			else
			{
				emitterInput.enableInput();
			}
		}

		// The ammo UI is refreshed on every show, whichever branch ran above.
		UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
		UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);
	}
	

	private void Start()
	{
		init();
	}

	// Update is called once per frame
	private void Update ()
	{
		switch(state)
		{
		case EmitterState.NULL:

			break;
		case EmitterState.EMITING:
			remainMagazineSize -= Time.deltaTime;
			if(remainMagazineSize < 0)
			{
				remainMagazineSize = 0;
				// Out of refills, the weapon just stops and stays disabled until onAddAmmo enables
				// input again.
				if(remainAmounts <= 0)
				{
					emitterInput.disableInput();
					changeState(EmitterState.NULL);
					InfoHintController.instance.showTxt("No Ammo.",2);
				}
				else
				{
					emitterInput.disableInput();

					timeFlag = 0;
					changeState(EmitterState.LOADING);
					
					WeaponReloadView.instance.show();
					// The refill is spent when the reload starts, not when it finishes.
					remainAmounts --;
				}
				laser.hide();
				AudioController.instance.stop(AudioType.LASER);
			}
			UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);
			break;
		case EmitterState.LOADING:
			timeFlag += Time.deltaTime;
			// Reload finished: the magazine is full again, input is back on and the reload view is
			// closed.
			if(timeFlag > loadingTime )
			{
				remainMagazineSize = property_magazineSize;
				emitterInput.enableInput();
				timeFlag = 0;
				changeState(EmitterState.NULL);

				UIPlaying.instance.updateSecondMagazine(remainMagazineSize, property_magazineSize);
				UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);
				WeaponReloadView.instance.hide();
			}
			break;
		}
	}
}
