/*
 * Runs a shock-wave weapon with a limited round count. Each accepted press arms the ShockWave
 * component, spends one round and shakes the camera. The emitter then either stays locked when the
 * rounds run out or starts a timed reload. The reload timer timeFlag advances in Update while the
 * emitter is active. When the emitter is shown again, the time elapsed since hideTime is added, so
 * a reload keeps counting while the weapon is hidden. init fills the magazine and, when
 * GameController.isPropertyGetFromDataStore is set, first overwrites the inspector values with the
 * SHOCK_WAVE data.
 */
using UnityEngine;


public class ShockWaveEmitter : Emitter
{
    public ShockWave shockWave;

    public float property_damage = 20;
    public float property_controlTime = 2;


    /// <summary>
    /// Rounds left, held between 0 and property_amounts; init and reset set it to property_amounts.
    /// </summary>
    private int remainAmounts;
    public int property_amounts = 100;
    public float property_damageRadius = 15;

    public override void forceEmit()
    {
        shockWave.clickToShock = true;
        MonoInstance<CameraController>.instance.shakeExplode(false);
    }

    #region button
    public override void onSingleEmit()
    {
        // Presses are ignored while a wave is still running, so no round is spent and the camera
        // does not shake.
        if (!shockWave.isShocking)
        {
            // The round is spent before the check. With 1 left the shot still fires, the count
            // drops to 0 and input stays off with no reload. With 3 left it drops to 2 and a
            // reload starts.
            remainAmounts--;
            if (remainAmounts <= 0)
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
            UIPlaying.instance.updateMagazine(remainAmounts, this.property_amounts);


            if (!shockWave.isShocking)
            {
                // Setting clickToShock makes ShockWave fire, and the press is reported to
                // TaskSystem, where it fails the no-heavy-weapon task.
                shockWave.clickToShock = true;
                MonoInstance<TaskSystem>.instance.onUseGreatWeapon();
                MonoInstance<AudioController>.instance.play(AudioType.SHOCK_WAVE);
            }
            MonoInstance<CameraController>.instance.shakeExplode(false);
        }
    }
    #endregion
    public override void show()
    {
        base.show();
        UIPlaying.instance.enableSecondMagazine(false);
        if (state == EmitterState.LOADING)
        {
            // Adds the time spent hidden. For example, with loadingTime 3, timeFlag at 1 when
            // hidden and 2.5 s hidden, timeFlag becomes 3.5, so the reload completes here at once.
            timeFlag += Time.time - hideTime;
            if (timeFlag > loadingTime)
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
            // Outside a reload, input follows the round count, so an empty weapon stays locked
            // after switching back to it.
            if (remainAmounts <= 0)
            {
                emitterInput.disableInput();
            }
            else
            {
                emitterInput.enableInput();
            }
        }
        UIPlaying.instance.updateMagazine(remainAmounts, this.property_amounts);

        MonoInstance<AttackRange>.instance.show(property_damageRadius);
    }

    public override void onAddAmmo(int count)
    {
        remainAmounts += count;
        // Ammo pickups are capped at the magazine size, e.g. 95 plus 10 with 100 max gives 100.
        if (remainAmounts > property_amounts)
        {
            remainAmounts = property_amounts;
        }
        // Input and the magazine display are touched only when this emitter is the one bound to
        // the input; otherwise only the count changes.
        if (emitterInput != null && emitterInput.emitter == this)
        {
            // Input stays off during a reload, and Update turns it back on when loadingTime
            // passes.
            if (state != EmitterState.LOADING)
            {
                emitterInput.enableInput();
            }
            UIPlaying.instance.updateMagazine(remainAmounts, this.property_amounts);
        }
		
    }

    public override void reset()
    {
        base.reset();
        this.remainAmounts = property_amounts;
    }

    public override void hide()
    {
        base.hide();
        MonoInstance<AttackRange>.instance.hide();
    }

    private void Update()
    {
        if (state == EmitterState.LOADING)
        {
            timeFlag += Time.deltaTime;
            // Once the timer passes loadingTime it is reset, input returns and the reload view
            // closes.
            if (timeFlag > loadingTime)
            {
                timeFlag = 0;
                emitterInput.enableInput();
                changeState(EmitterState.NULL);
                MonoInstance<WeaponReloadView>.instance.hide();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        init();
    }

    protected override void init()
    {
        if (!isInit)
        {
            isInit = true;
            if (GameController.isPropertyGetFromDataStore)
            {
                WeaponProperty property = GameController.getRocketProperty(GreatWeaponType.SHOCK_WAVE);
                this.property_damage = property.damage;
                this.property_amounts = property.amounts;
                this.property_controlTime = property.controlTime;
                this.property_damageRadius = property.damgeRadius;
            }

            // The magazine is filled after the properties load, so it uses the data-store amount
            // when one is set.
            remainAmounts = property_amounts;
            shockWave.init();
        }

    }
}
