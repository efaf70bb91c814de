/*
 * Holds one zombie's health, movement and reactions to weapon hits, and routes each outcome
 * through the StateMachine<Zombie> built in init. A weapon callback subtracts from healthFlag and
 * refreshes the health bar. It then either moves the zombie into a reaction state (dizzy,
 * on-shoot, angry, self-explode) or kills it, through ZombieStateDie or through onInternalDie plus
 * a factory recycle, and reports the death to TaskSystem. Update ticks the state machine and
 * advances the logical position zombieTmpPos along direction at speed. Once the zombie is near the
 * world origin, Update also asks the creator's inCarPosHelper for a car slot, and onInternalDie
 * releases that slot.
 */
using System;
using UnityEngine;

public class Zombie : CollideObject
{
	public const float selfExplodeTime = 2f;

	/// <summary>
	/// Chance of dropping a bonus on death, tested in onInternalDie; updateProperty overwrites it
	/// when stats come from the data store.
	/// </summary>
	public float probabilityBonus = 0.5f;

	/// <summary>
	/// Handed to GameStateController.onBonus together with bonusCountRangeList; updateProperty
	/// replaces both arrays.
	/// </summary>
	public float[] bonusProbabilityList = new float[]
	{
		0.5f,
		0.2f,
		0.1f,
		0.1f,
		0.1f
	};

	public Vector2[] bonusCountRangeList = new Vector2[]
	{
		new Vector2(2f, 5f),
		new Vector2(2f, 5f),
		new Vector2(2f, 5f),
		new Vector2(2f, 5f),
		new Vector2(2f, 5f)
	};

	/// <summary>
	/// Base tint restored in reset, and scaled down by remaining health while the zombie burns.
	/// </summary>
	private static Color originColor = new Color(0.211f, 0.211f, 0.211f, 1f);

	public StateMachine<Zombie> stateMachine;

	public ZombieCreator creator;

	public int inCarPosIndex;

	/// <summary>
	/// Maximum health; healthFlag is the current value and is reset to this in reset.
	/// </summary>
	public int property_health;

	/// <summary>
	/// Current health; most handlers treat 0.001 or less as dead.
	/// </summary>
	public float healthFlag;

	public ZombieAnimation zombieAnim;

	public Transform headPoint;

	public Vector3 targetPos;

	public float property_dps = 1f;

	public float property_speed;

	public float speed;

	public float property_attackRate = 1f;

	public Vector3 direction;

	public float turnFlag;

	public Vector3 startTurnDirection;

	public bool isVisible;

	public bool hasDead;

	public GranuleHide granuleHide;

	public SkinnedMeshRenderer zombieRender;

	public float controlTime;

	public Regulator timeRegulator = new Regulator(1f);

	public Regulator timeRegulator2 = new Regulator(1.4f);

	public bool hasWarning;

	public bool isBonusZombie;

	public Color angryColor = Color.red;

	public float healthProgressYOffset = 2f;

	public HealthProgress healthProgress;

	public Material[] mats;

	public Color startColor;

	public bool hasStartSelfExplode;

	public float selfExplodeTimeFlag;

	public bool isSelfExplode;

	public bool isRun;

	public Animation animRunHint;

	public bool isOccupyCarPos;

	public PathHelper pathHelper = new PathHelper();

	public bool willSelfExplode;

	public bool hasArriveCar;

	public bool hasAngry;

	public bool hasFinnalFixedDirection;

	public float bodyWidth = 0.5f;

	public float bodyHeight = 1.8f;

	public bool isInMove;

	/// <summary>
	/// Logical position, advanced every frame even when the transform is left behind; getPos
	/// returns it, and distance checks against the origin read it.
	/// </summary>
	public Vector3 zombieTmpPos;

	public bool atLookRange;

	/// <summary>
	/// Squared distance, so slot checking begins within 10 units of the origin.
	/// </summary>
	private float startCheckOccupyDistanceSqrt = 100f;

	private bool hasStartCheckOccupy;

	/// <summary>
	/// Keeps the tutorial's near-zombie callback to one call per life; reset clears it.
	/// </summary>
	private bool hasDistanceHint;

	public Vector3 getPos()
	{
		return this.zombieTmpPos;
	}

	public override void init()
	{
		this.updateProperty();
		this.stateMachine = new StateMachine<Zombie>(this);
	}

	public bool isCanLook(Vector3 pos)
	{
		// Tests pos, taken as a vector from the world origin, against the camera's forward on the
		// XZ plane only; a positive dot product means it lies in the forward half-plane.
		Vector3 forward = MonoInstance<CameraController>.instance.transform.forward;
		return forward.x * pos.x + forward.z * pos.z > 0f;
	}

	public override void onDestroy()
	{
		// Returns the pooled health bar, if one was taken, so it is not left following a destroyed
		// zombie.
		if (this.healthProgress != null)
		{
			MonoInstance<FactoryController>.instance.recycle(ObjectType.HEALTH_PROGRESS, this.healthProgress.gameObject);
		}
		this.healthProgress = null;
	}

	public override void onElectricityShock(float damage, float dizzyTime)
	{
		if (!this.hasDead)
		{
			this.healthFlag -= damage;
			if (this.healthFlag > 0.001f)
			{
				this.controlTime = dizzyTime;
				// Type L3 never goes dizzy, and dizzy is not re-entered from dizzy, on-shoot or
				// angry; controlTime is still overwritten above.
				if (this.type != ObjectType.ZOMBIE_L3 && !this.stateMachine.isInState(ZombieStateDizzy.getInstance()) && !this.stateMachine.isInState(ZombieStateOnShoot.getInstance()) && !this.stateMachine.isInState(ZombieStateAngry.getInstance()))
				{
					this.stateMachine.changeState(ZombieStateDizzy.getInstance());
				}
				this.updateHealthView();
				MonoInstance<TutorialController>.instance.onGunnerZombieHit(this);
			}
			else
			{
				// Dark tint marks an electrocuted corpse.
				this.zombieRender.material.color = new Color(0.1f, 0.1f, 0.1f, 1f);
				this.disableCollider();
				this.stateMachine.changeState(ZombieStateDie.getInstance());
				MonoInstance<TaskSystem>.instance.onZombieDie(ZombieDieType.ELECTRICITY, this.isBonusZombie);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_DOWN);
			}
		}
	}

	public override void onExplosion(Vector3 velocity, float damage)
	{
		if (!this.hasDead)
		{
			this.healthFlag -= damage;
			if (this.healthFlag > 0.001f)
			{
				// willAngry runs first and may itself change state; because of short-circuiting,
				// the flinch below is skipped on the hit that triggers anger.
				if (!this.willAngry() && !this.stateMachine.isInState(ZombieStateDizzy.getInstance()) && !this.stateMachine.isInState(ZombieStateOnShoot.getInstance()) && !this.stateMachine.isInState(ZombieStateSelfExplode.getInstance()) && !this.stateMachine.isInState(ZombieStateAngry.getInstance()))
				{
					this.stateMachine.changeState(ZombieStateOnShoot.getInstance());
				}
				this.updateHealthView();
				MonoInstance<TutorialController>.instance.onGunnerZombieHit(this);
			}
			else
			{
				// Explosion deaths skip ZombieStateDie: onInternalDie does the bookkeeping, then
				// the object goes straight back to the pool and smash effects replace it.
				this.onInternalDie();
				MonoInstance<FactoryController>.instance.recycle(this.type, base.gameObject);
				MonoInstance<FactoryController>.instance.create(ObjectType.ZOMBIE_SMASH, this.headPoint.position);
				MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_BLOOD_BIG, base.transform.position + Vector3.up * 1.5f);
				MonoInstance<TaskSystem>.instance.onZombieDie(this.dieType, this.isBonusZombie);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_SMASH);
			}
		}
	}

	public override void onFlameBurn(float damage)
	{
		if (!this.hasDead)
		{
			// Damage is a rate per second; for example, 20 at a 0.05 s frame removes 1 health.
			this.healthFlag -= Time.deltaTime * damage;
			this.updateHealthView();
			if (this.healthFlag <= 0.001f)
			{
				this.disableCollider();
				this.stateMachine.changeState(ZombieStateDie.getInstance());
				MonoInstance<TaskSystem>.instance.onZombieDie(ZombieDieType.FLAME, this.isBonusZombie);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_DOWN);
			}
			else
			{
				if (!this.hasStartSelfExplode)
				{
					if (this.hasAngry)
					{
						// Tint fades with health: 50 of 100 gives 0.5 + 0.1 = 0.6 of the colour,
						// while full health gives 1.1, which clamps to 1.
						this.zombieRender.material.color = this.angryColor * Mathf.Clamp01(this.healthFlag / this.property_health + 0.1f);
					}
					else
					{
						this.zombieRender.material.color = Zombie.originColor * Mathf.Clamp01(this.healthFlag / this.property_health + 0.1f);
					}
				}
				MonoInstance<TutorialController>.instance.onGunnerZombieHit(this);
			}
		}
	}

	public virtual void onInternalDie()
	{
		// Guards against double bookkeeping when several death paths reach this method.
		if (this.hasDead)
		{
			if (GameController.isLog)
			{
				Debug.Log("has dead");
			}
			return;
		}
		this.hasDead = true;
		EventManager.handleZombieDieEvent(this);
		// Self-exploding zombies never drop a bonus.
		if (!this.isSelfExplode && MathHelper.isProbabilityTrue(this.probabilityBonus))
		{
			Vector3 position = base.transform.position + Vector3.up * 1.5f;
			MonoInstance<GameStateController>.instance.onBonus(position, this.bonusProbabilityList, this.bonusCountRangeList);
		}
		if (this.healthProgress != null)
		{
			MonoInstance<FactoryController>.instance.recycle(ObjectType.HEALTH_PROGRESS, this.healthProgress.gameObject);
		}
		this.healthProgress = null;
		if (this.isBonusZombie)
		{
			MonoInstance<TutorialController>.instance.onGunnerBonusZombieDie(base.transform);
		}
		if (this.isOccupyCarPos)
		{
			// Frees the car slot so another zombie can claim it.
			this.creator.inCarPosHelper.onQuitPos(this);
		}
		// The value 625 is 25 squared, so the decal appears within 25 units of the origin and the
		// screen splatter within 5 units, and neither appears at LOW quality.
		if (this.isVisible && this.getPos().sqrMagnitude < 625f && GameQuality.qualityLevel > QualityLevel.LOW)
		{
			MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_BLOOD_DECAL, base.transform.position + Vector3.up * 0.05f);
			if (this.getPos().sqrMagnitude < 25f)
			{
				MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_BLOOD_SCREEN);
			}
		}
	}

	public override void onLaserHit(float damage)
	{
		if (!this.hasDead)
		{
			// Like flame, laser damage is scaled by frame time.
			this.healthFlag -= Time.deltaTime * damage;
			if (this.healthFlag <= 0.001f)
			{
				this.disableCollider();
				this.stateMachine.changeState(ZombieStateDie.getInstance());
				MonoInstance<TaskSystem>.instance.onZombieDie(ZombieDieType.LASER, this.isBonusZombie);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_DOWN);
			}
			else
			{
				this.updateHealthView();
				MonoInstance<TutorialController>.instance.onGunnerZombieHit(this);
			}
		}
	}

	public override void onShockWaveHit(float damage, float controlTime)
	{
		if (!this.hasDead)
		{
			this.healthFlag -= damage;
			if (this.healthFlag > 0.001f)
			{
				this.controlTime = controlTime;
				if (this.type != ObjectType.ZOMBIE_L3 && !this.stateMachine.isInState(ZombieStateDizzy.getInstance()) && !this.stateMachine.isInState(ZombieStateOnShoot.getInstance()) && !this.stateMachine.isInState(ZombieStateAngry.getInstance()))
				{
					this.stateMachine.changeState(ZombieStateDizzy.getInstance());
				}
				MonoInstance<TutorialController>.instance.onGunnerZombieHit(this);
				this.updateHealthView();
			}
			else
			{
				this.disableCollider();
				if (this.type != ObjectType.ZOMBIE_L3)
				{
					// Only non-L3 zombies get the granule hide effect on a shockwave death.
					this.granuleHide.enabled = true;
				}
				this.stateMachine.changeState(ZombieStateDie.getInstance());
				MonoInstance<TaskSystem>.instance.onZombieDie(ZombieDieType.SHOCKWAVE, this.isBonusZombie);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_DOWN);
			}
		}
	}

	public override void onShoot(Vector3 point, float damage)
	{
		// Ignores hits after death, or once health is already used up but the death handling has
		// not finished.
		if (this.hasDead || this.healthFlag <= 0f)
		{
			return;
		}
		// A hit above headPoint's height counts as a headshot and deals double damage; for
		// example, 10 becomes 20.
		bool isHeadShot = point.y > this.headPoint.transform.position.y;
		if (isHeadShot)
		{
			this.healthFlag -= damage * 2f;
		}
		else
		{
			this.healthFlag -= damage;
		}
		this.updateHealthView();
		if (this.healthFlag > 0.001f)
		{
			bool showBlood = true;
			// Blood particles: none at LOW quality; at MIDDLE, only within 20 units of the origin
			// (400 squared).
			if (QualityLevel.LOW == GameQuality.qualityLevel)
			{
				showBlood = false;
			}
			else if (QualityLevel.MIDDLE == GameQuality.qualityLevel && this.getPos().sqrMagnitude > 400f)
			{
				showBlood = false;
			}
			if (showBlood)
			{
				MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_BLOOD_LITTLE, point);
			}
			if (!this.willAngry())
			{
				// Only L1 or bonus zombies flinch into on-shoot, and not while already in a
				// reaction state.
				if ((this.type == ObjectType.ZOMBIE_L1 || this.isBonusZombie) && !this.stateMachine.isInState(ZombieStateDizzy.getInstance()) && !this.stateMachine.isInState(ZombieStateOnShoot.getInstance()) && !this.stateMachine.isInState(ZombieStateSelfExplode.getInstance()) && !this.stateMachine.isInState(ZombieStateAngry.getInstance()))
				{
					this.stateMachine.changeState(ZombieStateOnShoot.getInstance());
				}
			}
			MonoInstance<TutorialController>.instance.onGunnerZombieHit(this);
		}
		else
		{
			if (isHeadShot)
			{
				// Hides the head by scaling it to zero; reset restores the scale to one.
				this.headPoint.localScale = Vector3.zero;
				MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_BLOOD_BIG, base.transform.position + Vector3.up * 1.5f);
				this.disableCollider();
				this.stateMachine.changeState(ZombieStateDie.getInstance());
				MonoInstance<TaskSystem>.instance.onZombieDie(ZombieDieType.HIT_HEAD, this.isBonusZombie);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_DOWN);
				UIPlaying.instance.showHeadKill();
			}
			else
			{
				// A body kill destroys the zombie at once, like an explosion, with the smash
				// centred between head and feet.
				this.onInternalDie();
				MonoInstance<FactoryController>.instance.recycle(this.type, base.gameObject);
				Vector3 position = 0.5f * (this.headPoint.position + base.transform.position);
				GameObject smash = MonoInstance<FactoryController>.instance.create(ObjectType.ZOMBIE_SMASH, position);
				if (this.type == ObjectType.ZOMBIE_L3)
				{
					smash.transform.particleSystem.Emit(10);
				}
				MonoInstance<FactoryController>.instance.create(ObjectType.PARTICLE_BLOOD_BIG, base.transform.position + Vector3.up * 1.5f);
				MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_DIE_SMASH);
			}
			MonoInstance<TaskSystem>.instance.onZombieDie(ZombieDieType.GUN, this.isBonusZombie);
		}
	}

	public override void reset()
	{
		// In endless mode, stats depend on endlessStage, so they are reloaded each time the zombie
		// is reused.
		if (MonoInstance<GameStateController>.instance.isEndless)
		{
			this.updateProperty();
		}
		this.isRun = false;
		if (this.animRunHint != null)
		{
			this.animRunHint.gameObject.active = false;
		}
		this.isSelfExplode = false;
		this.headPoint.localScale = Vector3.one;
		this.healthFlag = this.property_health;
		this.hasDead = false;
		this.enableCollider();
		this.hasWarning = false;
		this.zombieAnim.reset();
		// Bonus zombies raise no birth event and start in BonusIdle; other zombies get their state
		// from setPath.
		if (!this.isBonusZombie)
		{
			EventManager.handleZombieBirthEvent(this);
		}
		if (this.isBonusZombie)
		{
			this.stateMachine.initState(ZombieStateBonusIdle.getInstance());
		}
		if (this.mats != null && this.mats.Length > 0)
		{
			this.zombieRender.sharedMaterial = this.mats[UnityEngine.Random.Range(0, this.mats.Length)];
		}
		this.hasDistanceHint = false;
		// The colour is set on sharedMaterial, so it applies to every renderer using that
		// material; damage tints use the per-renderer material instead.
		this.zombieRender.sharedMaterial.color = Zombie.originColor;
		this.hasStartSelfExplode = false;
		this.isOccupyCarPos = false;
		this.hasStartCheckOccupy = false;
		this.willSelfExplode = false;
		this.hasArriveCar = false;
		this.hasAngry = false;
		this.hasFinnalFixedDirection = false;
		this.zombieTmpPos = base.transform.position;
		// The angry colour depends on night mode.
		if (MonoInstance<GameStateController>.instance.isNightMode)
		{
			this.angryColor = new Color(0f, 1f, 0f, 1f);
		}
		else
		{
			this.angryColor = new Color(0.5f, 0f, 0f, 1f);
		}
		if (this.type == ObjectType.ZOMBIE_L3)
		{
			this.timeRegulator2.setTimePeriod(1.4f);
		}
	}

	public void setPath(Vector3[] path)
	{
		// Records the start position as the logical position and enters the walk state.
		this.pathHelper.setPath(path, base.transform.position);
		this.zombieTmpPos = base.transform.position;
		this.stateMachine.initState(ZombieStateWalk.getInstance());
	}

	public void startSelfExplode()
	{
		// Self-explosion is only allowed for a living zombie that has reached the car.
		if (!this.hasDead && this.hasArriveCar)
		{
			this.stateMachine.changeState(ZombieStateSelfExplode.getInstance());
		}
	}

	private void Update()
	{
		this.stateMachine.update(Time.deltaTime);
		// Bonus zombies are not moved by this code.
		if (this.isBonusZombie)
		{
			return;
		}
		this.zombieTmpPos += this.direction * this.speed * Time.deltaTime;
		this.atLookRange = this.isCanLook(this.zombieTmpPos);
		// The transform follows only while the position is in front of the camera; otherwise the
		// transform stays put.
		if (this.atLookRange)
		{
			base.transform.position = this.zombieTmpPos;
		}
		// The value 225 is 15 squared, so the tutorial hint fires once inside 15 units.
		if (!this.hasDistanceHint && this.getPos().sqrMagnitude < 225f)
		{
			this.hasDistanceHint = true;
			MonoInstance<TutorialController>.instance.onGunnerZombieNear(this);
		}
		// Two phases: first wait until within 10 units, then poll for a car slot each frame until
		// one is held or self-explosion is pending.
		if (!this.hasStartCheckOccupy)
		{
			if (this.zombieTmpPos.sqrMagnitude < this.startCheckOccupyDistanceSqrt)
			{
				this.hasStartCheckOccupy = true;
			}
		}
		else if (!this.isOccupyCarPos && !this.willSelfExplode)
		{
			this.isOccupyCarPos = this.creator.inCarPosHelper.canOccupyPos(this);
		}
	}

	public void updateHealthView()
	{
		// Bonus and L1 zombies never show a health bar.
		if (this.isBonusZombie || this.type == ObjectType.ZOMBIE_L1)
		{
			return;
		}
		if (this.healthProgress == null)
		{
			// The bar is taken from the pool lazily on first damage and follows this transform.
			this.healthProgress = MonoInstance<FactoryController>.instance.create(ObjectType.HEALTH_PROGRESS).GetComponent<HealthProgress>();
			this.healthProgress.target = base.transform;
			this.healthProgress.upOffset = this.healthProgressYOffset;
		}
		this.healthProgress.updateProgress(this.healthFlag, this.property_health);
	}

	private void updateProperty()
	{
		if (GameController.isPropertyGetFromDataStore)
		{
			ZombieProperty zombieProperty;
			if (MonoInstance<GameStateController>.instance.isEndless)
			{
				int zombieType = 0;
				// Bonus zombies always look up stats under type 0.
				if (!this.isBonusZombie)
				{
					zombieType = (int)this.type;
				}
				zombieProperty = PropertyData.getZombieProperty(zombieType, this.type2, MonoInstance<GameStateController>.instance.endlessStage);
			}
			else
			{
				int zombieType = 0;
				if (!this.isBonusZombie)
				{
					zombieType = (int)this.type;
				}
				zombieProperty = PropertyData.getZombieProperty(zombieType, this.type2);
			}
			this.property_health = zombieProperty.health;
			this.property_speed = zombieProperty.speed;
			this.property_dps = zombieProperty.dps;
			this.probabilityBonus = zombieProperty.probabilityBonus;
			this.bonusProbabilityList = zombieProperty.bonusProbabilityList;
			this.bonusCountRangeList = zombieProperty.bonusCountRangeList;
		}
	}

	/// <summary>
	/// Returns true only on the single call that triggers anger, and switches state as a side
	/// effect.
	/// </summary>
	private bool willAngry()
	{
		if (this.isBonusZombie)
		{
			return false;
		}
		if (this.hasAngry)
		{
			return false;
		}
		// Triggers below 40% health; for example, 39 of 100 gives 0.39, which is below 0.4.
		if (this.healthFlag / this.property_health >= 0.4f)
		{
			return false;
		}
		this.hasAngry = true;
		if (this.hasArriveCar)
		{
			// At the car, L1 zombies self-explode instead of raging; other zombies, and any zombie
			// not yet at the car, turn angry.
			if (this.type == ObjectType.ZOMBIE_L1)
			{
				this.willSelfExplode = true;
				this.stateMachine.changeState(ZombieStateSelfExplode.getInstance());
			}
			else
			{
				this.stateMachine.changeState(ZombieStateAngry.getInstance());
			}
		}
		else
		{
			this.stateMachine.changeState(ZombieStateAngry.getInstance());
		}
		return true;
	}
}
