/*
 * Weapon emitter that fires up to electricity.Length bolts at the nearest visible zombies in
 * attack range, then enters LOADING before it can fire again. When GameController asks for it,
 * properties come from the data store on the first init. Remaining ammo is kept here and mirrored
 * to the magazine UI and, through emitterInput, to the emit button. Update runs the reload timer
 * while the weapon is shown, and show credits the time spent hidden.
 */
using UnityEngine;

public class ElectricityEmitter : Emitter {

    public Electricity[] electricity;

    /// <summary>
    /// WeaponProperty
    /// </summary>
    public float property_damage = 10;
    public float property_controlTime = 2;
    public int property_amounts = 100;
    public float property_attackRange = 10f;

    /// <summary>
    /// Squared range, compared against squared magnitudes so no square root is needed per zombie.
    /// </summary>
    private float rangeSqrt;
    private int remainAmounts;

    public override void hide()
    {
        base.hide();

        // Also hides the range indicator that show displays.
        MonoInstance<AttackRange>.instance.hide();
    }

    /// <summary>
    /// Runs once, so rangeSqrt and remainAmounts are derived only here and do not follow later
    /// changes to the property fields.
    /// </summary>
    protected override void init()
    {
        if (!this.isInit)
        {
            this.isInit = true;

            if (GameController.isPropertyGetFromDataStore)
            {
                WeaponProperty rp = GameController.getRocketProperty(GreatWeaponType.ELECTRICITY);
                this.property_damage = rp.damage;
                this.property_amounts = rp.amounts;
                this.property_controlTime = rp.controlTime;
                this.property_attackRange = rp.attackRange;
            }

            rangeSqrt = property_attackRange * property_attackRange;

            remainAmounts = property_amounts;
        }
    }

    /// <summary>
    /// Adds ammo, capped at property_amounts; for example, 98 + 5 with a cap of 100 gives 100. Only
    /// the emitter currently bound to emitterInput touches the button and magazine, and the button
    /// stays disabled during LOADING.
    /// </summary>
    public override void onAddAmmo(int count)
    {
        remainAmounts += count;
        if (remainAmounts > property_amounts)
        {
            remainAmounts = property_amounts;
        }
        if (this.emitterInput != null && this.emitterInput.emitter == this)
        {
            if (this.state != EmitterState.LOADING)
            {
                this.emitterInput.enableInput();
            }
            UIPlaying.instance.updateMagazine(this.remainAmounts, this.property_amounts);
        }
    }

    public override void onSingleEmit()
    {
        // An active first bolt means the previous shot is still playing, so the call returns
        // without spending ammo.
        if (electricity[0].gameObject.active)
        {
            if (GameController.isLogWarning)
            {
                Debug.LogWarning("Electricity is Emiting!");
            }
            return;
        }

        Zombie[] zombies = MonoInstance<ZombieListGetter>.instance.getVisibleZombies();

        bool isEmitSuccess = false;
        if (zombies != null && zombies.Length != 0)
        {
            MonoInstance<ZombieListGetter>.instance.sortZombiesByDistance(zombies);

            // The number of bolts is the smaller of bolt and zombie counts, and damage is scaled
            // by bolts divided by that number. For example, 4 bolts and 2 zombies give factor 2,
            // so each zombie takes twice property_damage.
            int amounts = Mathf.Min(electricity.Length, zombies.Length);

            float factor = (float)electricity.Length / amounts;

            for (int i = 0; i < amounts; i++)
            {
                // The list is sorted by distance, so the loop stops at the first zombie outside
                // range instead of skipping past it.
                if (zombies[i].getPos().sqrMagnitude > rangeSqrt)
                {
                    break;
                }
                electricity[i].target = zombies[i].transform;
                electricity[i].gameObject.active = true;
                zombies[i].onElectricityShock(property_damage * factor, property_controlTime);
                isEmitSuccess = true;
            }
        }

        if (isEmitSuccess)
        {
            // One ammo is spent per successful shot, however many bolts fired.
            remainAmounts--;
            if (remainAmounts <= 0)
            {
                // At zero ammo the button is disabled and no reload starts; onAddAmmo is what
                // re-enables it.
                emitterInput.disableInput();
                (MonoInstance<InfoHintController>.instance).showTxt("No Ammo.", 2);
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
            MonoInstance<AudioController>.instance.play(AudioType.ELECTRICITY);
        }
        else
        {
            MonoInstance<InfoHintController>.instance.showTxt("No Available Target", 1);
        }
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

        if (this.state == EmitterState.LOADING)
        {
            // Adds the time spent hidden to the reload timer, so a reload can finish while
            // holstered. For example, with loadingTime 2, 0.5 s elapsed before hiding and 3 s
            // hidden, the timer reaches 3.5 and input is re-enabled at once.
            timeFlag += (Time.time - hideTime);
            if (timeFlag > this.loadingTime)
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
            if (remainAmounts <= 0)
            {
                emitterInput.disableInput();
            }
            else
            {
                emitterInput.enableInput();
            }
        }

        UIPlaying.instance.updateMagazine(remainAmounts, property_amounts);

        MonoInstance<AttackRange>.instance.show(property_attackRange);
    }

	void Start () {
        init();
	}

	void Update () {
        // The timer advances only while the component is enabled, because hide disables it.
        if (this.state == EmitterState.LOADING)
        {
            timeFlag += Time.deltaTime;
            if (timeFlag > this.loadingTime)
            {
                timeFlag = 0;

                emitterInput.enableInput();
                changeState(EmitterState.NULL);
                MonoInstance<WeaponReloadView>.instance.hide();
            }
        }
	}
}
