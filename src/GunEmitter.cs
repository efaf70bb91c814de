/*
 * Fires the player's gun as an Emitter. Holding fire enters EMITING, where Update calls emit every
 * property_rate seconds. Each shot spends a round, refreshes the magazine UI, launches a pooled
 * bullet toward a randomised aim point, and widens the aim spread. An empty magazine or reload()
 * enters LOADING, which blocks input until loadingTime passes and then refills. timeFlag is reused
 * as both the fire timer and the reload timer, so every state change seeds or resets it.
 */
using UnityEngine;

public class GunEmitter : Emitter
{
    // Gun Property
    public float property_damage = 1;
    /// <summary>
    /// Seconds between automatic shots.
    /// </summary>
    public float property_rate = 0.2f;
    public int property_magazineSize = 100;
    /// <summary>
    /// Minimum and maximum spread, passed to Aim.onShot after each shot.
    /// </summary>
    public Vector2 property_accuracy = new Vector2(10, 12);

    // Emit Object Pos
    public Transform gunEmitPos;



    /// <summary>
    /// Rounds left in the current magazine.
    /// </summary>
    public int currentMagazineCount;
    private float lastEmitTime;

    private void Awake()
    {

        // With store data, the low accuracy bound is 2 below the high one and clamped at 0:
        // accuracy 10 gives (8, 10), and accuracy 1 gives (0, 1).
        if (GameController.isPropertyGetFromDataStore)
        {
            int[] levelArray = MathHelper.get2DArrayLine(GameController.gunLevelList, GameController.gunType);
            WeaponProperty property = PropertyData.getAllGunProperty(GameController.gunType, levelArray);

            property_damage = property.damage;
            property_rate = property.rate;
            property_magazineSize = Mathf.RoundToInt(property.magazineSize);
            float accuracy = property.accuracy;
            float accuracyLow = accuracy - 2;
            accuracyLow = Mathf.Clamp(accuracyLow, 0, accuracy);
            property_accuracy = new Vector2(accuracyLow, accuracy);
        }

        currentMagazineCount = property_magazineSize;

        // The muzzle offset scales with screen size; for example, 1280×720 gives a local position
        // of (1.28, -0.72, 1).
        gunEmitPos.localPosition = new Vector3(Screen.width, -Screen.height, 1) * 0.001f;
    }

    public void emit()
    {
        MonoInstance<CameraController>.instance.shake();
        
        lastEmitTime = Time.time;
        MonoInstance<AudioController>.instance.play(AudioType.GUN_FIRE);

        currentMagazineCount --;
        UIPlaying.instance.updateMagazine(currentMagazineCount, property_magazineSize);
        // The shot that empties the magazine is still fired below, and reloading starts
        // immediately with input disabled.
        if (currentMagazineCount <= 0)
        {
            emitterInput.disableInput();
            timeFlag = 0;
            changeState(EmitterState.LOADING);
            MonoInstance<WeaponReloadView>.instance.show();
            MonoInstance<TutorialController>.instance.onUseOffBullet();
            MonoInstance<AudioController>.instance.play(AudioType.RELOAD);
        }

        GameObject ob = MonoInstance<FactoryController>.instance.create(ObjectType.BULLET);
        
        Bullet bullet = null;
        // If the factory returns nothing or the object has no Bullet, the round is still spent but
        // nothing flies.
        if (ob != null)
        {
            bullet = ob.GetComponent<Bullet>();
        }

        if (bullet != null)
        {
            bullet.eimitter = this;
            Vector3 targetPos;
            Camera cam = Camera.main;
            bullet.transform.position = gunEmitPos.position;

            Vector3 aimPoint = MonoInstance<Aim>.instance.getAimRandomPos();
            Ray ray = cam.ScreenPointToRay(aimPoint);
            RaycastHit hit;
            // Aims at whatever the screen ray hits; on a miss, it aims at the point
            // distanceToAlive along the ray.
            if (Physics.Raycast(ray, out hit))
            {
                targetPos = hit.point;
            }
            else
            {
                targetPos = ray.origin + ray.direction * bullet.distanceToAlive;
            }

            Vector3 direction = targetPos - gunEmitPos.position;
            Vector3 dirNormalized = direction.normalized;
            // Each bullet starts 0 to 2 units along its flight line rather than exactly at the
            // muzzle.
            bullet.transform.position = gunEmitPos.position + dirNormalized * Random.Range(0f, 2f);
            bullet.transform.LookAt(targetPos);
            // Rolls the bullet 45 degrees about its own forward axis after it faces the target.
            bullet.transform.Rotate(Vector3.forward, 45, Space.Self);
            bullet.shoot(dirNormalized); 
            bullet.reset();

            MonoInstance<Aim>.instance.onShot(property_accuracy);
        }
    }

    public override void onEndPersistEmit()
    {
        // Releasing fire during a reload leaves LOADING in place, so the reload still completes.
        if (state == EmitterState.LOADING)
        {
            return;
        }
        changeState(EmitterState.NULL);
    }

    public override void onStartPersistEmit()
    {
        // Seeding the timer with the time since the last shot lets a new press fire at once if
        // property_rate has already passed, while rapid re-pressing cannot beat the rate. With a
        // rate of 0.2 and a last shot 0.05 s ago, the next shot comes about 0.15 s later.
        timeFlag = Time.time - lastEmitTime;
        changeState(EmitterState.EMITING);
    }

    public override void reload()
    {
        // A reload request is ignored while already loading or when the magazine is full.
        if (state != EmitterState.LOADING && currentMagazineCount != property_magazineSize)
        {
            emitterInput.disableInput();
            timeFlag = 0;
            changeState(EmitterState.LOADING);
            MonoInstance<WeaponReloadView>.instance.show();
            MonoInstance<AudioController>.instance.play(AudioType.RELOAD);
        }
    }

    public override void reset()
    {
        base.reset();
        currentMagazineCount = property_magazineSize;
        UIPlaying.instance.updateMagazine(currentMagazineCount, property_magazineSize);
    }

    public override void show()
    {
        base.show();

        UIPlaying.instance.enableSecondMagazine(false);

        if (state == EmitterState.LOADING)
        {
            // Time spent hidden counts toward the reload. If that finishes it, the magazine
            // refills at once; otherwise the reload view returns and Update counts down the
            // remainder.
            timeFlag += Time.time - hideTime;
            if (timeFlag > loadingTime)
            {
                emitterInput.enableInput();
                changeState(EmitterState.NULL);
                currentMagazineCount = property_magazineSize;
            }
            else
            {
                emitterInput.disableInput();
                MonoInstance<WeaponReloadView>.instance.show();
            }
        }
        else
        {
            emitterInput.enableInput();
            changeState(EmitterState.NULL);
        }
	
        UIPlaying.instance.updateMagazine(currentMagazineCount, property_magazineSize);
    }

    private void Update()
    {
        switch (state)
        {
            case EmitterState.EMITING:
                timeFlag += Time.deltaTime;
                // At most one shot is fired per frame, and the timer restarts from 0 instead of
                // keeping the overshoot.
                if (timeFlag > property_rate)
                {
                    emit();
                    MonoInstance<MuzzleFlash>.instance.flash();
                    timeFlag = 0;
                }
                break;
            case EmitterState.LOADING:
                timeFlag += Time.deltaTime;
                if (timeFlag > loadingTime)
                {
                    emitterInput.enableInput();
                    changeState(EmitterState.NULL);
                    currentMagazineCount = property_magazineSize;
                    UIPlaying.instance.updateMagazine(currentMagazineCount, property_magazineSize);
                    MonoInstance<WeaponReloadView>.instance.hide();
                }

                return;
        }
    }
}
