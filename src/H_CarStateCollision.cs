/// <summary>
/// 碰撞状态
/// </summary>
public class H_CarStateCollision : State<H_Car>
{
    #region [SECTION  单粒] 定义 
    	
    private static H_CarStateCollision instance ;	
    private H_CarStateCollision(){}
    
    /// <summary>
    /// Creates the single shared instance on first request.
    /// </summary>
    public static H_CarStateCollision getInstance(){
        if(instance == null){
            instance = new H_CarStateCollision();
        }
        return instance;
    }
        
	#endregion	
    /// <summary>
    /// Sets the collision flag, zeroes speed and plays the main camera's animation component.
    /// </summary>
    public override void enter(H_Car owner)
    {
        owner.hasCollsion = true;
        owner.setSpeedZero();

        UnityEngine.Camera.main.animation.Play();
    }

    public override void update(H_Car owner, float deltaTime)
    {
        // The flag stays set for just over one second of timeInState, and then control returns to
        // the normal state.
        if (owner.stateMachine.timeInState > 1)
        {
            owner.hasCollsion = false;
            owner.stateMachine.changeState(H_CarStateNormal.getInstance());
        }
    }
   
    public override void onMessage(H_Car owner, Telegram telegram)
    {
    }
}
