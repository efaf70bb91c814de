/*
 * Tips the car up in two steps. First, the body transform turns at a fixed ±250 degrees per second
 * squared until it passes maxMiddleRotateAngle. At that point a wheel spring is set and the speed
 * resets. Then shakeHelper accelerates until it passes accelebrationAngle, and control goes to the
 * raise-down state, which inherits angleSpeed. enter derives all limits from shakePower.
 */
using UnityEngine;

/// <summary>
/// 车上翻
///  
/// !开始旋转 、车轮子两边震动、 
/// !翻过一定角度，车自发性加速到为回正，可能伴随两个轮子同时弹簧震动
/// !车无底盘入地
/// 
/// ! 减震器效果
/// L型震动弹簧： 限制最大角度。
/// 间断弹簧： 只在车轮自发性旋转掉锡纸返回地面的时候才会起作用。
/// 
/// 操控手感相关参数：可复制自己小车实验室的查项目配置。
/// </summary>
public class H_CarStateRaiseUp : State<H_Car>
{
    #region [SECTION  单粒] 定义 

    private static H_CarStateRaiseUp instance;
    private H_CarStateRaiseUp() { }

    public static H_CarStateRaiseUp getInstance()
    {
        if (instance == null)
        {
            instance = new H_CarStateRaiseUp();
        }
        return instance;
    }

    #endregion
	
    float acceleration;
    float wantedSpeed = 40f;
    const float accelerationMiddleRotate = 250f;

    float accelebrationAngle = 5;
    bool hasRotateMiddleOver = false;

    /// <summary>
    /// 是否抬起到了 腾空位置
    /// </summary>
    static float maxMiddleRotateAngle = 5;

    public override void enter(H_Car owner)
    {
        owner.isUpdateShakeTurn = false;

        owner.angleSpeed = 0f;
        hasRotateMiddleOver = false;

        // The default of 40 is replaced by the curve value for the current shakePower.
        wantedSpeed = MonoInstance<H_GameStateController>.instance.curveCarRaiseSpeed2Power.Evaluate(owner.shakePower);

        if (GameController.isLog)
            Debug.Log("raise speed:" + wantedSpeed);
        
        // With shakePower 1, accelebrationAngle is 5 and maxMiddleRotateAngle is 7.
        // maxMiddleRotateAngle is static, so every instance sees the latest value.
        accelebrationAngle = owner.shakePower * 5;
        maxMiddleRotateAngle = 2 + owner.shakePower * 3;

        // From rest, acceleration = v²/(2·angle) reaches wantedSpeed exactly at
        // accelebrationAngle. With v = 40 and angle = 5 it is 160, and √(2·160·5) = 40.
        acceleration = wantedSpeed * wantedSpeed * 0.5f / accelebrationAngle;
        if (owner.isLeftRaise)
            acceleration = -acceleration;
    }

    public override void update(H_Car owner, float deltaTime)
    {
        // STEP1:车头角速度同向，离地
        // 离地直接使用增大轮子间距的影响，入地在其他状态下生效
        if (hasRotateMiddleOver == false)
        {
            // A right raise turns positive and a left raise turns negative.
            float accelerationLineAngle = !owner.isLeftRaise ? accelerationMiddleRotate : -accelerationMiddleRotate;
            owner.angleSpeed += deltaTime * accelerationLineAngle;

            float deltaAngle = owner.transform.localEulerAngles.z + owner.angleSpeed * deltaTime;
            owner.transform.localEulerAngles = new Vector3(0, 0, deltaAngle);

            float zAngle = MathHelper.getFixedAngle(owner.transform.localEulerAngles.z);

            if (isOffLand(owner.isLeftRaise, zAngle))
            {
                owner.setWheelSpringState(!owner.isLeftRaise, false);
                hasRotateMiddleOver = true;
                // angleSpeed is zeroed so that the second step starts from rest, which the
                // acceleration formula in enter requires.
                owner.angleSpeed = 0;
            }
        }
        // STEP2:开始加速到角速度归零
        else
        {
            owner.angleSpeed += deltaTime * acceleration;
            float deltaAngle = owner.shakeHelper.localEulerAngles.z + owner.angleSpeed * deltaTime;
            owner.shakeHelper.localEulerAngles = new Vector3(0, 0, deltaAngle);

            float zAngle = MathHelper.getFixedAngle(owner.shakeHelper.localEulerAngles.z);
            // The angle passed to raise-down as startSpeed is whatever angleSpeed holds at this
            // moment.
            if (isAccelerateOver(owner.isLeftRaise, zAngle))
            {
                owner.stateMachine.changeState(H_CarStateRaiseDown.getInstance());
            }
        }
    }    

    /// <summary>
    /// 角度判断 是否已经加速结束到终点
    /// </summary>
    /// <param name="isLeft"></param>
    /// <param name="angleZ"></param>
    /// <returns></returns>
    private bool isAccelerateOver(bool isLeft, float angleZ)
    {        
        if (isLeft)
        {
            return angleZ < -accelebrationAngle;
        }
        else
        {
            return angleZ > accelebrationAngle;
        }        
    }

    private bool isOffLand(bool isLeft,float angleZ)
    {
        if (isLeft)
        {
            return angleZ < -maxMiddleRotateAngle;
        }
        else
        {
            return angleZ > maxMiddleRotateAngle;
        }
    }

    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }

    /// <summary>
    /// 返回浮点indexf所在的曲线区间的插值结果
    /// </summary>
    /// <param name="list"></param>
    /// <param name="indexf"></param>
    /// <returns></returns>
    public float getListIndexLerpValue(float[] list, float indexf)
    {
        // Truncates toward zero and blends adjacent entries. For [0, 10, 20], 1.5 gives 15, and
        // any index at or past the last one gives 20. The array must not be empty.
        int intIndex = (int)indexf;

        if (intIndex >= list.Length - 1)
        {
            return list[list.Length - 1];
        }

        return Mathf.Lerp(list[intIndex], list[intIndex + 1], indexf - intIndex);
    }
}
