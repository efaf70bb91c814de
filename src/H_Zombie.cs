/*
 * Controls one pooled roadside zombie through a StateMachine of H_Zombie states and reacts to
 * shots, throws and trigger hits from road blocks and the car. reset() must run on each reuse: it
 * reloads stats, rolls a catch distance and material, and starts the Stand or BonusIdle state.
 * Damage lowers healthFlag, refreshes a pooled health bar and switches to a death or hit state. On
 * death or when the zombie leaves the screen, the health bar is returned to the factory and the
 * zombie goes back to H_ZombieCreator.
 */
using UnityEngine;

public class H_Zombie : H_MovableObject {

    private const int COLLIDE_DAMAGE = 25;

    public int type;
    public StateMachine<H_Zombie> stateMachine;

    public int property_health = 2;

    public H_ZombieAnimation animCtrl;

    public int healthFlag;
    public float jumpSpeed ;
    public float maxJumpDistance;
    public float distanceStartToCalcJump;

    public Transform carTransform;

    public float shakePowerStep = 0.5f;
    public float shakePowerTotal = 0;

    /// <summary>
    /// Regulator created with 1f; the states that read it are not in these files.
    /// </summary>
    public Regulator timeRegulator = new Regulator(1f);

    public bool canRealCatch;

    public Vector3 startPos;

    public Vector3 direction;

    public float speedFlag;

    public bool isShakeOver;

    public bool willJump = true;
    public Transform jumpTarget;

    public bool isInLeft;

    public ParticleSystem bloodParticle;

    public bool isBonusZombie;

    public float probabilityBonus = 0.5f;
    public float[] bonusProbabilityList = new float[] { 0.5f, 0.2f, 0.1f, 0.1f, 0.1f };
    public Vector2[] bonusCountRangeList = new Vector2[] { new Vector2(2, 5), new Vector2(2, 5), new Vector2(2, 5), new Vector2(2, 5), new Vector2(2, 5) };

    public bool hasDie;

    public HealthProgress healthProgress;

    public float jumpFlyTime;

    /// <summary>
    /// Per-spawn z distance, drawn from zOffsetCatchCarRange in reset(), below which the zombie may
    /// jump at the car.
    /// </summary>
    private float zOffsetCatchCar;
    private Vector2 zOffsetCatchCarRange = new Vector2(20, 30);

    public bool isSpeedUpThrow ;
    public Vector3 targetThrowPos;
    public Quaternion targetThrowRotation;

    public SkinnedMeshRenderer skinRenders;

    public GameObject attackHint;

    public Material[] mats;

    private float lastUpdateSpeedTime;

    void Awake() {
        stateMachine = new StateMachine<H_Zombie>(this);
    }


    /// <summary>
    /// Once the zombie's z drops below this, the tutorial is told once per reset that it has
    /// appeared.
    /// </summary>
    private float distanceToEvent = 30;
    public Vector3 jumpStartPos;
    private bool hasEnterDistance = false;
    /// <summary>
    /// True only when the car is not at high speed, the zombie's z lead is between
    /// zOffsetCatchCarRange.x - 5 and zOffsetCatchCar, and it is at least 1.5 units out to its own
    /// side. For example, with a roll of 24, leads from 15 up to just under 24 pass.
    /// </summary>
    public bool canJumpCatch() {

        if (MonoInstance<H_Car>.instance.isHighSpeed) {
            return false;
        }

        float zOffset = transform.position.z - carTransform.position.z;
        if (zOffset < (zOffsetCatchCarRange.x - 5)) {
            return false;
        }

        if (zOffset >= zOffsetCatchCar) {
            return false;
        }

        Vector3 offset = transform.position - carTransform.position;
        if (isInLeft) {
            if (offset.x > -1.5f) {
                return false;
            }
        } else {
            if (offset.x < 1.5f) {
                return false;
            }
        }

        canRealCatch = true;

        return true;
    }

    public void createBloodDecal() {

        // Decals are spawned only above the lowest quality level, just above the ground at y 0.1.
        if ((int)GameQuality.qualityLevel > 0) {
            MonoInstance<FactoryController>.instance.create (ObjectType.PARTICLE_BLOOD_DECAL, new Vector3(transform.position.x, 0.1f, transform.position.z));
        }

    }

    public void doShake() {
        // Shaking is accepted only while clinging in CatchIdle; calls in any other state are
        // ignored.
        if (stateMachine.isInState(H_ZombieStateCatchIdle.getInstance())) {
            stateMachine.changeState(H_ZombieStateShake.getInstance());
        }
    }

    public void fixFaceDirection() {
        // Bonus zombies get a random yaw; side zombies face across the road, +90 on the left and
        // -90 on the right.
        if (isBonusZombie) {
            transform.eulerAngles = new Vector3(0, Random.Range(0f, 360f), 0);
        } else {
            if (isInLeft) {
                transform.eulerAngles = new Vector3(0, 90, 0);
            } else {
                transform.eulerAngles = new Vector3(0, -90, 0);
            }
        }
    }

    public void hideAttackHint() {
        if (attackHint != null) {
            attackHint.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Returns the bar to the factory pool and clears its target so the pooled bar stops following
    /// this zombie.
    /// </summary>
    public void hideHealthProgress() {
        if (healthProgress != null) {
            MonoInstance<FactoryController>.instance.recycle(ObjectType.HEALTH_PROGRESS, healthProgress.gameObject);
            healthProgress.target = null;
            healthProgress = null;
        }
    }

    public void onCarCollideThrow() {
        if (!hasDie) {
            stateMachine.changeState(H_ZombieStateCarCollideThrowDie.getInstance());
        }
    }

    public void onInternalKilled() {

        // Loot rolls only for speed-up throws, at probabilityBonus, and spawns 1.5 units above the
        // body.
        if (isSpeedUpThrow) {
            if (MathHelper.isProbabilityTrue(probabilityBonus)) {
                Vector3 pos = transform.position + Vector3.up * 1.5f;
                MonoInstance<H_GameStateController>.instance.onBonus(pos, bonusProbabilityList, bonusCountRangeList);
            }
        }

        hideHealthProgress();
    }

    public override void onMoveOver() {
        hideHealthProgress();
        MonoInstance<H_ZombieCreator>.instance.recycle(this);
    }

    /// <summary>
    /// Every hit while alive plays the hit sound; only Stand and BonusIdle switch to the hit
    /// reaction, so other states continue.
    /// </summary>
    public void onShoot(int damage) {
        if (!hasDie) {
            healthFlag -= damage;

            updateHealthView();

            if (healthFlag <= 0) {
                stateMachine.changeState(H_ZombieStateOnShootDie.getInstance());
            } else {
                if (stateMachine.isInState(H_ZombieStateStand.getInstance()) || stateMachine.isInState(H_ZombieStateBonusIdle.getInstance())) {
                    stateMachine.changeState(H_ZombieStateOnShoot.getInstance());
                }
            }

            MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_HIT);
        }
    }

    public void onThrow(bool _isSpeedUpThrow) {
        // Stored before the state change so onInternalKilled can decide whether this death may
        // drop a bonus.
        isSpeedUpThrow = _isSpeedUpThrow;
        if (!hasDie) {
            stateMachine.changeState(H_ZombieStateThrowDie.getInstance());
        }
    }

    void OnTriggerEnter (Collider other) {
        if (!hasDie) {
            // Road block hits apply only to non-bonus zombies parented away from the creator and
            // not already rubbing; each hit costs the car's property_damage in health.
            if (other.gameObject.layer == LayerMask.NameToLayer("H_RoadBlock")) {

                if (!isBonusZombie) {
                    if (transform.parent != MonoInstance<H_ZombieCreator>.instance.transform) {
                        if (!stateMachine.isInState(H_ZombieStateRub.getInstance())) {

                            healthFlag -= MonoInstance<H_Car>.instance.property_damage;
                            if (healthFlag <= 0) {
                                stateMachine.changeState(H_ZombieStateRubDie.getInstance());
                            } else {
                                stateMachine.changeState(H_ZombieStateRub.getInstance());
                                MonoInstance<AudioController>.instance.play (AudioType.ZOMBIE_HIT);
                            }

                            updateHealthView();
                        }
                    }
                }
            } else if (other.gameObject.layer == LayerMask.NameToLayer("H_Car")) {
                // Touching the car starts a collision only from the idle states Stand and
                // BonusIdle.
                if (stateMachine.isInState(H_ZombieStateStand.getInstance()) || stateMachine.isInState(H_ZombieStateBonusIdle.getInstance())) {
                    stateMachine.changeState(H_ZombieStateCollisionCar.getInstance());
                }
            }
        }
    }

    public void playHitBlood() {
        if (bloodParticle != null) {
            bloodParticle.Play();
        }
    }

    public void recycleZombie() {
        hideHealthProgress();
        // Reparenting to the creator comes before recycle, which also makes the road block check
        // in OnTriggerEnter fail for the pooled object.
        transform.parent = MonoInstance<H_ZombieCreator>.instance.transform;
        MonoInstance<H_ZombieCreator>.instance.recycle(this);
    }


    public void reset() {
        // With the data store flag on, stats come from H_Data; endless mode also passes the
        // current endless stage.
        if (GameController.isPropertyGetFromDataStore) {
            H_ZombieProperty p;
            if (!MonoInstance<H_GameStateController>.instance.isEndless) {
                p = H_Data.getZombieProperty(type);
            } else {
                p = H_Data.getZombieProperty(type, MonoInstance<H_GameStateController>.instance.endlessStage );
            }
            property_health = p.health;
            shakePowerStep = p.shakePowerStep;
            probabilityBonus = p.probabilityBonus;
            bonusProbabilityList = p.bonusProbabilityList;
            bonusCountRangeList = p.bonusCountRangeList;
        }

        carTransform = MonoInstance<H_Car>.instance.carRoot;

        willJump = true;
        // Bonus zombies never jump, and they start in BonusIdle with no attack hint.
        if (isBonusZombie) {
            willJump = false;
        }

        isMoving = true;

        startPos = transform.position;

        healthFlag = property_health;
        shakePowerTotal = 0;

        speed = 0;

        hasDie = false;

        fixFaceDirection();

        animCtrl.reset();
        if (isBonusZombie) {
            stateMachine.initState(H_ZombieStateBonusIdle.getInstance());
        } else {
            stateMachine.initState(H_ZombieStateStand.getInstance());

            if (attackHint != null) {
                attackHint.animation.Play();
            }
        }

        hasEnterDistance = false;

        // Set to true on every reset; onThrow overwrites it for each actual throw.
        isSpeedUpThrow = true;
        skinRenders.enabled = true;

        // A fresh catch distance in [20, 30) per spawn varies when each zombie jumps.
        zOffsetCatchCar = Random.Range(zOffsetCatchCarRange.x, zOffsetCatchCarRange.y);

        if (mats != null && mats.Length > 0) {
            skinRenders.sharedMaterial = mats[Random.Range(0, mats.Length)];
        }


    }

    public void setPos(Vector3 pos) {
        transform.position = pos;
    }

    void Update() {
        base.Update();
        // Base movement runs first, then the current state updates with this frame's delta.
        this.stateMachine.update(Time.deltaTime);

        if (!hasEnterDistance) {
            if (transform.position.z < distanceToEvent) {
                hasEnterDistance = true;
                MonoInstance<TutorialController>.instance.onHighwayAppearBonusZombie(transform);
            }
        }
    }

    /// <summary>
    /// Bonus zombies get no bar, and none is updated after the car has died. The bar is taken from
    /// the pool on first damage, placed 2 times the zombie's y scale above it and fed healthFlag
    /// out of property_health.
    /// </summary>
    public void updateHealthView() {
        if (!isBonusZombie) {
            if (!MonoInstance<H_Car>.instance.hasDie) {
                if (healthProgress == null) {
                    healthProgress = MonoInstance<FactoryController>.instance.create(ObjectType.HEALTH_PROGRESS).GetComponent<HealthProgress>();
                    healthProgress.target = transform;
                    healthProgress.upOffset = 2f * transform.localScale.y;
                }
                healthProgress.updateProgress(healthFlag, property_health);
            }
        }
    }
}
