/*
 * Drives the car's fall after a tip-up. In the first phase, a spring-like acceleration rotates
 * shakeHelper until the car either passes 90 degrees and dies or crosses zero and lands. Landing
 * starts a second phase: a constant deceleration, sized to the landing speed, bounces the car
 * back. At the same time, the body transform is eased to zero by timeRegulator, and then control
 * returns to the normal state. Its fields are shared through the singleton and reset in enter.
 */
using UnityEngine;

/// <summary>
/// 
/// 车落地摆动：
/// 
/// 首次，落地即回正，在车身落地后，车头下沉能力迅速减少，当快要垂直时，
/// 车后轮开始下落，车头能力方向又和原来反向。
/// 其实是落地回正，后轮上翻的缓冲动画。
/// 
/// 之后，落地后摆动，摇头法，
/// 车之后下落，后轮落地一定程度后，有轮子弹起来的缓冲效果，是儿车其作用更加明显。
/// </summary>
public class H_CarStateRaiseDown : State<H_Car>
{
    #region [SECTION  单粒] 定义 

    private static H_CarStateRaiseDown instance;
    private H_CarStateRaiseDown() { }

    public static H_CarStateRaiseDown getInstance()
    {
        if (instance == null)
        {
            instance = new H_CarStateRaiseDown();
        }
        return instance;
    }

    #endregion

    float angleAcceleration;
    bool isSpringReturn = false;
    bool hasFirstReturn = false;
    float startAngle;
    float startSpeed;
    /// <summary>
    /// angleGravity scales the signed curve output into degrees per second squared, and maxSpeed
    /// limits angleSpeed in both directions.
    /// </summary>
    float angleGravity = 500f;
    float maxSpeed = 1000f;

    public override void enter(H_Car owner)
    {
        isSpringReturn = false;
        hasFirstReturn = false;
        // The angular speed carried over from the raise-up state is stored so that its first
        // reversal can be detected by a sign test.
        startSpeed = owner.angleSpeed;
    }

    public override void update(H_Car owner, float deltaTime)
    {
        if (isSpringReturn == false)
        {
            float angleZ = owner.shakeHelper.localEulerAngles.z;
            // Euler z is given in [0, 360), so it is shifted to (-180, 180] so that a left tilt
            // reads as negative.
            if (angleZ > 180)
                angleZ -= 360;

            // ----- 弹簧计算 angleAcceleration
            calcAcceletation(owner, angleZ);

            owner.angleSpeed += deltaTime * angleAcceleration;
            owner.angleSpeed = Mathf.Clamp(owner.angleSpeed, -maxSpeed, maxSpeed);

            // 判断是否已经完成反向回正.
            if (hasFirstReturn == false)
            {
                // The first return is marked once the speed opposes the entry speed or the tilt
                // passes 22 degrees. From then on, calcAcceletation adds steering input.
                if (owner.angleSpeed * startSpeed < 0 || Mathf.Abs(angleZ) > 22f)
                    hasFirstReturn = true;
            }
            // ---------------

            float angle = owner.shakeHelper.localEulerAngles.z + owner.angleSpeed * deltaTime;
            owner.shakeHelper.localEulerAngles = new Vector3(0, 0, angle);

            // The angle is read again after the write so that the die and land tests use the
            // shifted value of the new pose.
            angleZ = owner.shakeHelper.localEulerAngles.z;
            if (angleZ > 180)
                angleZ -= 360;

            if (isDie(owner.isLeftRaise, angleZ))
            {
                owner.stateMachine.changeState(H_CarStateDie.getInstance());
            }
            else if (isLand(owner.isLeftRaise, angleZ))
            {
                isSpringReturn = true;
                owner.setWheelSpringState(true, true);
                owner.angleSpeed *= 0.4f;
                
                // ----- 落地反弹计算准备
                float springAngle = getSpringAngle(owner.isLeftRaise, owner.angleSpeed);
             
                // Constant deceleration a = v²/(2·springAngle) stops the spin within springAngle
                // degrees. For example, a left landing at 60 becomes 24 after the 0.4 damping,
                // which gives springAngle -2 and a = -144.
                angleAcceleration = owner.angleSpeed * owner.angleSpeed * 0.5f / springAngle;

                // The period is the time to go from v to -v, that is, out and back. With v = 24
                // and a = -144 this gives 0.333 seconds.
                owner.timeRegulator.setTimePeriod(-2 * owner.angleSpeed / angleAcceleration);
                owner.timeRegulator.reset();

                // The body's tilt at landing is recorded here, and the else branch eases it to 0
                // over the regulator's period.
                startAngle = owner.transform.localEulerAngles.z;
            }
        }
        else
        {
            // 弹簧计算 angleAcceleration
            owner.angleSpeed += deltaTime * angleAcceleration;

            float angle = owner.shakeHelper.localEulerAngles.z + owner.angleSpeed * deltaTime;
            owner.shakeHelper.localEulerAngles = new Vector3(0, 0, angle);

            owner.transform.localEulerAngles =
                new Vector3(0, owner.transform.localEulerAngles.y
                , Mathf.LerpAngle(startAngle, 0, owner.timeRegulator.getNormalizedTime()));

            // This test uses the raw euler angle, where above 180 means the negative side. It ends
            // the bounce when shakeHelper crosses back through zero, or when the period has
            // elapsed.
            if (isSpringReturnOver(owner.isLeftRaise, owner.shakeHelper.localEulerAngles.z)
                || owner.timeRegulator.isReady(deltaTime))
            {
                owner.shakeHelper.localEulerAngles = Vector3.zero;
                owner.transform.localEulerAngles = Vector3.zero;

                owner.stateMachine.changeState(H_CarStateNormal.getInstance());
            }
        }
    }

    /// <summary>
    /// Maps the tilt to [-1, 1] around a 45-degree pivot. For a left raise, -30 becomes 15, which
    /// gives +1/3 and pushes the car back toward landing, while -60 gives -1/3 and pushes it on
    /// toward -90. The magnitude goes through a curve and is then multiplied by angleGravity.
    /// </summary>
    private void calcAcceletation(H_Car owner,float angleZ)
    {
        // 弹簧阻力系数
        float springFactor = 0;

        if (owner.isLeftRaise)
        {
            angleZ = Mathf.Clamp(angleZ, -90, 0);
            angleZ += 45;
        }
        else
        {
            angleZ = Mathf.Clamp(angleZ, 0, 90);
            angleZ -= 45;
        }

        // [-45,45]
        springFactor = angleZ / 45;
        float springDir = springFactor / Mathf.Abs(springFactor);

        // [0,1]
        springFactor = springDir * MonoInstance<H_GameStateController>.instance.curveCarRaiseAccelerate2Angle.Evaluate(Mathf.Abs(springFactor));

        float springLimitedAcceleration = angleGravity * springFactor;

        if (hasFirstReturn == false)
        {
            angleAcceleration = springLimitedAcceleration;
        }
        else
        {
            // 力量划分：轮子的弹力，左右摇摆的惯性.
            angleAcceleration = springLimitedAcceleration + 

                owner.steerFactorQueue.realValue * (300f * (1 - Mathf.Abs(springFactor)));
        }
    }

    /// <summary>
    /// The speed is taken in the landing direction, negated for right raises. The thresholds 50,
    /// 30, 20 and 5 give 4, 3, 2 and 1 degrees, and anything lower gives 0.5. The sign is made
    /// negative for a left raise.
    /// </summary>
    public float getSpringAngle(bool isLeft, float angleSpeed)
    {
        float angle = 0.5f;
        if (isLeft == false)
            angleSpeed = -angleSpeed;

        if (angleSpeed > 50f)
            angle = 4f;
        else if (angleSpeed > 30f)
            angle = 3f;
        else if (angleSpeed > 20f)
            angle = 2f;
        else if (angleSpeed > 5f)
            angle = 1f;

        if (isLeft)
            angle = -angle;

        return angle;
    }

    /// <summary>
    /// A left raise dies below -90 and a right raise dies above 90.
    /// </summary>
    public bool isDie(bool isLeft, float angleZ)
    {
        if (isLeft)
            return angleZ < -90;

        return angleZ > 90;
    }
    
    /// <summary>
    /// A car has landed once the angle crosses zero to the side opposite its raise.
    /// </summary>
    public bool isLand(bool isLeft, float angleZ)
    {
        if (isLeft)
            return angleZ > 0;
        
        return angleZ < 0;
    }

    public bool isSpringReturnOver(bool isLeft, float angleZ)
    {
        if (isLeft)
            return angleZ > 180;

        return angleZ < 180;
    }

    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}
