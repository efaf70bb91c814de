/*
 * Returns the car to normal motion after a win. On entry, enter records the current static speed,
 * the shake and body rotations and the engine volume. Each update then interpolates these values
 * from the recorded start by the state machine's timeInState and also drives the car root forward.
 */
using UnityEngine;

/// <summary>
/// กรณีการเข้าชัยชนะ , 回复汽车模型和速度的过程
/// 
/// 过程要求：
/// 1. 横向速度，递减到0
/// 2. 前行速度，逐渐追上正常速度。
/// 3. 车自身震动，逐渐归0
/// 4. 准镜，先画面震动后画面归0，画面震动强度依赖车震动的十字的xy量
/// 5. 声音，引擎声先增后减。
/// 
/// </summary>
public class H_CarStateArrive : State<H_Car>
{
    #region [SECTION  单粒] 定义 
    	
    private static H_CarStateArrive instance ;	
    private H_CarStateArrive(){}
    
    /// <summary>
    /// Creates one shared instance on first use. Every H_Car in this state shares its fields, so
    /// enter must refill them before update reads them.
    /// </summary>
    public static H_CarStateArrive getInstance(){
        if(instance == null){
            instance = new H_CarStateArrive();
        }
        return instance;
    }
        
	#endregion	
	
    float forwardSpeed;
    float startBackSpeed;
    float startEngineVolume;
    
    Quaternion startShakeRotation;
    Quaternion startCarRotation;

    public override void enter(H_Car owner)
    {
        forwardSpeed = 0;
        startBackSpeed = H_Car.speed;
        startShakeRotation = owner.shakeHelper.localRotation;

        startCarRotation = owner.transform.localRotation;
     
        startEngineVolume = AudioController.instance.audioCarEngine.volume;
    }

    public override void update(H_Car owner, float deltaTime)
    {
        // Mathf.Lerp clamps t, so with t = timeInState * 0.5 the speed reaches 0 after 2 seconds.
        // At 1 second it is half of startBackSpeed.
        H_Car.speed = Mathf.Lerp(startBackSpeed, 0, owner.stateMachine.timeInState *0.5f);

        forwardSpeed = Mathf.Lerp(0, owner.normalSpeed, owner.stateMachine.timeInState);
        // forwardSpeed reaches normalSpeed at 1 second and then holds. The root moves along world
        // +Z by speed times deltaTime.
        owner.carRoot.position += Vector3.forward * forwardSpeed * deltaTime;        
        
        //逐渐归0 的表现
        owner.shakeHelper.localRotation = Quaternion.Lerp(startShakeRotation,Quaternion.identity,owner.stateMachine.timeInState);   
        owner.transform.localRotation = Quaternion.Lerp(startCarRotation,Quaternion.identity,owner.stateMachine.timeInState);    
        // Once the volume is 0, this write is skipped. The fade itself lasts 2 seconds.
        if (AudioController.instance.audioCarEngine.volume > 0)
            AudioController.instance.audioCarEngine.volume = Mathf.Lerp(startEngineVolume,0,owner.stateMachine.timeInState * 0.5f);
    }
    
    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}
