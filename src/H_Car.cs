/*
 * The highway car. It keeps the car's speed (speed) and the part of it along the road that the
 * world scrolls by (speed_Z), steers from the left/right buttons or the device tilt through a
 * smoothed steering factor, and moves itself into the states that its own events cause: a zombie
 * landing on a side (left/right catch), a road block hit head-on (collision) or on a side (raise
 * up), a block hit at nitro speed (little shake), the arrival (arrive) and the loss of all health
 * (die). It also holds the car's health, its nitro charges and the hang points that zombies jump
 * onto; a sharp swing of the steering shakes the hanging zombies, and nitro throws them off.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_Car : MonoInstance<H_Car>
{
    /// <summary>
    /// Current speed of the car, m/s.
    /// </summary>
    public static float speed;
    /// <summary>
    /// Speed along the road, by which the world scrolls toward the car.
    /// </summary>
    public static float speed_Z;

    public StateMachine<H_Car> stateMachine;
    public H_CarAnimation animCtrl;
    public H_SteerFactorQueue steerFactorQueue = new H_SteerFactorQueue(64, 0.3f);
    public Regulator timeRegulator = new Regulator(1f);

    public Transform carRoot;
    public Transform shakeHelper;
    public Transform[] forwardWheels;
    public Transform[] backWheels;
    public H_WheelSpring[] leftWheelSprings;
    public H_WheelSpring[] rightWheelSprings;
    public Transform[] leftZombieHangs;
    public Transform[] rightZombieHangs;

    #region property
    public float property_health = 100;
    public int property_damage = 1;
    public int property_speedUpAmounts = 2;
    #endregion

    public float healthFlag;

    public float normalSpeed = 30;
    public float accelerate = 15;
    public float speedUpRate = 1.6f;
    public float speedUpAccelerate = 40;
    public float speedUpTime = 3;
    public int currentSpeedUp;
    public bool isHighSpeed;
    private float speedUpTimeFlag;

    public float maxSteerAngle = 20;
    public float roadHalfWidth = 6.5f;
    public bool isLeftBtDown;
    public bool isRightBtDown;
    private bool isButtonCtrl = true;

    public float middleCollideDamage = 25;
    public float sideCollideDamage = 10;
    /// <summary>
    /// A block that covers at least this share of the car's width is a head-on hit.
    /// </summary>
    public float middleCollideRate = 0.5f;

    public bool hasDie;
    public bool hasArrived;
    public bool hasCollsion;

    public bool isLeftRaise;
    public float angleSpeed;
    public float shakePower;

    public bool isUpdateShakeTurn;
    /// <summary>
    /// The smoothed steering must lean at least this far before a reversal shakes the zombies.
    /// </summary>
    public float shakeTurnFactor = 0.5f;
    private float lastShakeTurnSign;

    private H_Zombie[] leftHangedZombies;
    private H_Zombie[] rightHangedZombies;

    private Vector3 originRootPos;

    void Awake()
    {
        base.Awake();

        stateMachine = new StateMachine<H_Car>(this);

        leftHangedZombies = new H_Zombie[leftZombieHangs.Length];
        rightHangedZombies = new H_Zombie[rightZombieHangs.Length];

        originRootPos = carRoot.position;

        if (GameController.isPropertyGetFromDataStore)
        {
            int[] levels = MathHelper.get2DArrayLine<int>(GameController.carLevelList, GameController.carType);
            CarProperty cp = PropertyData.getAllCarProperty(GameController.carType, levels);

            property_health = cp.health + cp.H_health;
            property_damage = cp.H_damage;
            property_speedUpAmounts = cp.speedUpAmounts;
            //a heavier car takes less from a crash: the weight bonus is the share, in hundredths, that it takes off
            middleCollideDamage *= 1 - cp.H_weight / 100;
            sideCollideDamage *= 1 - cp.H_weight / 100;
        }

        healthFlag = property_health;
        currentSpeedUp = property_speedUpAmounts;
        isButtonCtrl = GameData.isHighwayButtonCtrl;
    }

    #region speed
    public void setSpeedZero()
    {
        speed = 0;
        speed_Z = 0;
    }

    public void setNormalSpeed(float _speed)
    {
        normalSpeed = _speed;
    }

    public void startDrive()
    {
        enabled = true;
        refreshCtrl();

        H_UIPlaying.instance.refreshHealthProgress(healthFlag, property_health);
        H_UIPlaying.instance.refreshSpeedUpAmounts(currentSpeedUp, property_speedUpAmounts);
        H_UIPlaying.instance.enableSpeedUpButton(!isHighSpeed);

        if (!stateMachine.isInState(H_CarStateNormal.getInstance()))
            stateMachine.changeState(H_CarStateNormal.getInstance());
    }

    private void updateSpeed(float deltaTime)
    {
        if (isHighSpeed)
        {
            speedUpTimeFlag -= deltaTime;
            if (speedUpTimeFlag <= 0)
            {
                isHighSpeed = false;
                H_UIPlaying.instance.enableSpeedUpButton(true);
            }
        }

        if (hasCollsion)
            return;

        float targetSpeed = normalSpeed;
        float acc = accelerate;
        if (isHighSpeed)
        {
            targetSpeed = normalSpeed * speedUpRate;
            acc = speedUpAccelerate;
        }

        if (speed < targetSpeed)
            speed = Mathf.Min(targetSpeed, speed + acc * deltaTime);
        else
            speed = Mathf.Max(targetSpeed, speed - acc * deltaTime);
    }
    #endregion

    #region nitro
    public bool canSpeedUp()
    {
        return !isHighSpeed && !hasDie && !hasArrived && !hasCollsion;
    }

    public void speedUp()
    {
        currentSpeedUp--;
        isHighSpeed = true;
        speedUpTimeFlag = speedUpTime;

        H_UIPlaying.instance.refreshSpeedUpAmounts(currentSpeedUp, property_speedUpAmounts);
        H_UIPlaying.instance.enableSpeedUpButton(false);
        MonoInstance<H_TaskSystem>.instance.onUseSpeedUp();
        MonoInstance<AudioController>.instance.play(AudioType.CAR_SPEED_UP);

        // The jolt of the nitro throws every hanging zombie off the car.
        foreach (H_Zombie zombie in getHangedZombieList())
        {
            zombie.onThrow(true);
        }
    }

    /// <summary>
    /// Adds nitro charges up to the car's capacity; a large count fills it up.
    /// </summary>
    public void addSpeedUp(int count)
    {
        currentSpeedUp = Mathf.Min(currentSpeedUp + count, property_speedUpAmounts);
        H_UIPlaying.instance.refreshSpeedUpAmounts(currentSpeedUp, property_speedUpAmounts);
    }
    #endregion

    #region health
    public void addHealth(int percent)
    {
        healthFlag = Mathf.Min(property_health, healthFlag + property_health * percent / 100f);
        H_UIPlaying.instance.refreshHealthProgress(healthFlag, property_health);
    }

    public bool hasDamaged()
    {
        return healthFlag < property_health;
    }

    private void onDamage(float damage)
    {
        healthFlag = Mathf.Max(0, healthFlag - damage);
        H_UIPlaying.instance.refreshHealthProgress(healthFlag, property_health);
    }
    #endregion

    #region control
    public void refreshCtrl()
    {
        isButtonCtrl = GameData.isHighwayButtonCtrl;
        isLeftBtDown = false;
        isRightBtDown = false;

        if (H_UIPlaying.instance.uiGetter != null)
            H_UIPlaying.instance.uiGetter.ojControl.SetActiveRecursively(isButtonCtrl);
    }

    /// <summary>
    /// Steering in [-1,1], negative to the left.
    /// </summary>
    private float getSteerInput()
    {
        if (isButtonCtrl)
        {
            float steer = 0;
            if (isLeftBtDown)
                steer -= 1;
            if (isRightBtDown)
                steer += 1;
            return steer;
        }

        // Held in landscape, turning the device like a wheel tilts it along its long side.
        float tilt = Mathf.Clamp(-Input.acceleration.y, -1f, 1f);
        float factor = MonoInstance<H_GameStateController>.instance.mCurveCarSteerFactor.evaluate(Mathf.Abs(tilt));
        if (tilt < 0)
            return -factor;
        return factor;
    }

    private void updateSteer(float deltaTime)
    {
        float steer = 0;
        if (!hasArrived && !hasCollsion)
            steer = getSteerInput();

        steerFactorQueue.update(steer, deltaTime);
        float factor = steerFactorQueue.realValue;

        if (isUpdateShakeTurn)
            checkShakeTurn(steer, factor);

        float yaw = factor * maxSteerAngle;
        carRoot.localEulerAngles = new Vector3(0, yaw, 0);

        if (!hasArrived)
        {
            float x = carRoot.position.x + speed * Mathf.Sin(yaw * Mathf.Deg2Rad) * deltaTime;
            x = Mathf.Clamp(x, -roadHalfWidth, roadHalfWidth);
            carRoot.position = new Vector3(x, carRoot.position.y, carRoot.position.z);
        }
    }

    /// <summary>
    /// Steering back hard while the car still leans the other way shakes the hanging zombies,
    /// once per reversal.
    /// </summary>
    private void checkShakeTurn(float steer, float factor)
    {
        if (Mathf.Abs(factor) < 0.1f)
            lastShakeTurnSign = 0;

        if (steer * factor < 0 && Mathf.Abs(factor) > shakeTurnFactor)
        {
            float sign = steer > 0 ? 1 : -1;
            if (sign != lastShakeTurnSign)
            {
                lastShakeTurnSign = sign;
                foreach (H_Zombie zombie in getHangedZombieList())
                {
                    zombie.doShake();
                }
            }
        }
    }
    #endregion

    #region zombie hang
    public Transform getZombieHang(bool isLeft, H_Zombie zombie)
    {
        if (hasDie || hasArrived)
            return null;

        Transform[] hangs = isLeft ? leftZombieHangs : rightZombieHangs;
        H_Zombie[] hangedZombies = isLeft ? leftHangedZombies : rightHangedZombies;

        List<int> freeList = new List<int>();
        for (int i = 0; i < hangedZombies.Length; i++)
        {
            if (hangedZombies[i] == null)
                freeList.Add(i);
        }
        if (freeList.Count == 0)
            return null;

        int index = freeList[Random.Range(0, freeList.Count)];
        hangedZombies[index] = zombie;
        return hangs[index];
    }

    public void detachZombieFromHang(H_Zombie zombie)
    {
        for (int i = 0; i < leftHangedZombies.Length; i++)
        {
            if (leftHangedZombies[i] == zombie)
                leftHangedZombies[i] = null;
        }
        for (int i = 0; i < rightHangedZombies.Length; i++)
        {
            if (rightHangedZombies[i] == zombie)
                rightHangedZombies[i] = null;
        }
    }

    public int getHangedZombieCount()
    {
        return getHangedZombieList().Count;
    }

    private List<H_Zombie> getHangedZombieList()
    {
        List<H_Zombie> list = new List<H_Zombie>();
        foreach (H_Zombie zombie in leftHangedZombies)
        {
            if (zombie != null)
                list.Add(zombie);
        }
        foreach (H_Zombie zombie in rightHangedZombies)
        {
            if (zombie != null)
                list.Add(zombie);
        }
        return list;
    }

    public void hideHangedZombiesProgress()
    {
        foreach (H_Zombie zombie in getHangedZombieList())
        {
            zombie.hideHealthProgress();
        }
    }

    /// <summary>
    /// A zombie has landed on its hang point: the car sways to that side.
    /// </summary>
    public void onZombieCatch(bool isLeft)
    {
        MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_CATCH_CAR);

        if (stateMachine.isInState(H_CarStateNormal.getInstance()))
        {
            if (isLeft)
                stateMachine.changeState(H_CarStateLeftCatch.getInstance());
            else
                stateMachine.changeState(H_CarStateRightCatch.getInstance());
        }
    }
    #endregion

    #region collision
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer != LayerMask.NameToLayer("H_RoadBlock"))
            return;

        if (hasDie || hasArrived || hasCollsion)
            return;

        if (!stateMachine.isInState(H_CarStateNormal.getInstance())
            && !stateMachine.isInState(H_CarStateLeftCatch.getInstance())
            && !stateMachine.isInState(H_CarStateRightCatch.getInstance()))
            return;

        H_RoadBlock block = null;
        Transform t = other.transform;
        while (block == null && t != null)
        {
            block = t.GetComponent<H_RoadBlock>();
            t = t.parent;
        }

        onRoadBlockCollide(block, getCollisionType(other.bounds));
    }

    private CarCollsionType getCollisionType(Bounds blockBounds)
    {
        Bounds carBounds = collider.bounds;
        float overlap = Mathf.Min(carBounds.max.x, blockBounds.max.x) - Mathf.Max(carBounds.min.x, blockBounds.min.x);
        if (overlap >= carBounds.size.x * middleCollideRate)
            return CarCollsionType.MIDDLE;

        if (blockBounds.center.x < carBounds.center.x)
            return CarCollsionType.LEFT;

        return CarCollsionType.RIGHT;
    }

    private void onRoadBlockCollide(H_RoadBlock block, CarCollsionType type)
    {
        MonoInstance<AudioController>.instance.play(AudioType.CAR_COLLISION);

        if (block != null)
            block.setToRigidbody();

        // The side the block is on is the side that rides up.
        if (type == CarCollsionType.MIDDLE)
            isLeftRaise = block != null && block.transform.position.x < transform.position.x;
        else
            isLeftRaise = type == CarCollsionType.LEFT;

        // At nitro speed the car ploughs through with only a little shake.
        if (isHighSpeed)
        {
            stateMachine.changeState(H_CarStateLittleShake.getInstance());
            return;
        }

        MonoInstance<H_TaskSystem>.instance.onCarCollide();

        if (type == CarCollsionType.MIDDLE)
        {
            onDamage(middleCollideDamage);

            foreach (H_Zombie zombie in getHangedZombieList())
            {
                zombie.onCarCollideThrow();
            }

            if (healthFlag <= 0)
                stateMachine.changeState(H_CarStateDie.getInstance());
            else
                stateMachine.changeState(H_CarStateCollision.getInstance());
        }
        else
        {
            onDamage(sideCollideDamage);

            if (healthFlag <= 0)
            {
                stateMachine.changeState(H_CarStateDie.getInstance());
            }
            else
            {
                // A worn car is thrown higher: 1 at full health, up to 3 near the end.
                shakePower = 1 + 2 * (1 - healthFlag / property_health);
                stateMachine.changeState(H_CarStateRaiseUp.getInstance());
            }
        }
    }
    #endregion

    #region arrive
    public void onArrive()
    {
        hasArrived = true;
        isHighSpeed = false;
        stateMachine.changeState(H_CarStateArrive.getInstance());

        MonoInstance<H_GameStateController>.instance.onGameOver(true);
    }
    #endregion

    public void setWheelSpringState(bool isLeft, bool isOnLand)
    {
        H_WheelSpring[] springs = isLeft ? leftWheelSprings : rightWheelSprings;
        foreach (H_WheelSpring spring in springs)
        {
            spring.enabled = isOnLand;
            if (isOnLand)
                spring.reset();
        }
    }

    public void reset()
    {
        hasDie = false;
        hasArrived = false;
        hasCollsion = false;
        isHighSpeed = false;
        speedUpTimeFlag = 0;
        isUpdateShakeTurn = false;
        lastShakeTurnSign = 0;

        healthFlag = property_health;
        setSpeedZero();

        angleSpeed = 0;
        shakePower = 0;

        foreach (H_Zombie zombie in getHangedZombieList())
        {
            detachZombieFromHang(zombie);
            zombie.recycleZombie();
        }

        carRoot.position = originRootPos;
        carRoot.localEulerAngles = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        shakeHelper.localRotation = Quaternion.identity;
        animCtrl.reset();

        setWheelSpringState(true, true);
        setWheelSpringState(false, true);

        steerFactorQueue.reset();
        isLeftBtDown = false;
        isRightBtDown = false;

        H_UIPlaying.instance.refreshHealthProgress(healthFlag, property_health);
        H_UIPlaying.instance.enableSpeedUpButton(true);
    }

    private void updateWheel(float deltaTime)
    {
        for (int i = 0; i < forwardWheels.Length; i++)
        {
            forwardWheels[i].Rotate(Vector3.right, deltaTime * speed * 100, Space.Self);
        }
        for (int i = 0; i < backWheels.Length; i++)
        {
            backWheels[i].Rotate(Vector3.right, deltaTime * speed * 100, Space.Self);
        }
    }

    void Update()
    {
        float deltaTime = Time.deltaTime;

        if (!hasDie)
        {
            if (!hasArrived)
                updateSpeed(deltaTime);
            updateSteer(deltaTime);
        }

        stateMachine.update(deltaTime);

        if (!hasDie)
            speed_Z = speed * Mathf.Cos(steerFactorQueue.realValue * maxSteerAngle * Mathf.Deg2Rad);

        updateWheel(deltaTime);
    }
}
