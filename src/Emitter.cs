/*
 * Base weapon emitter whose virtual hooks do nothing by default; subclasses override firing, ammo
 * and init. show enables the component and calls init, which sets isInit only once. hide disables
 * the component and records hideTime for reload bookkeeping. reset returns the emitter to the NULL
 * state with a zero timer.
 */
using UnityEngine;

public class Emitter : MonoBehaviour {

    public EmitterInput emitterInput;
    public float loadingTime = 2.0f;
    public float hideTime;
    public bool isInit = false;

    public EmitterState state = EmitterState.NULL;
    public float timeFlag = 0; 

    public void changeState(EmitterState newState)
    {
        this.state = newState;
    }

    public virtual void forceEmit()
    {
    }

    public virtual int getPropertyAmounts()
    {
        return 1;
    }

    public virtual void hide()
    {
        base.enabled = false;

        hideTime = Time.time;

        MonoInstance<WeaponReloadView>.instance.hide();
    }

    protected virtual void init()
    {
        if (!this.isInit)
        {
            this.isInit = true;
        }
    }

    public virtual void onAddAmmo(int count)
    { 
    }

    public virtual void onEndPersistEmit()
    {
    }

    public virtual void onSingleEmit()
    {
    }

    public virtual void onStartPersistEmit()
    {
    }

    public virtual void reload() { 
    }

    public virtual void reset()
    {
        this.state = EmitterState.NULL;
        timeFlag = 0;
    }

    public virtual void show()
    {
        base.enabled = true;

        init();
    }
}
