/*
 * Runs a first-person gunner camera. Each LateUpdate reads a right-mouse drag in the Windows
 * editor, or up to two touches on a device, and turns the pixel movement into pitch and yaw
 * through the swipe updateRotate; it also moves the camera with the joystick and advances the
 * recoil simulator. setStartRotation picks a starting yaw and a horizontal window from the clamp
 * tables, and starEulerY, angleLeftClamp and angleRightClamp then bound every rotation and the
 * test in isPosCanHitWhenClampAngle. startLerpRotate replaces input with a timed slerp back to the
 * starting yaw until it finishes. Start caches the shake animation state and sets the animation
 * layers, so it must run before the shake methods.
 */
using UnityEngine;
public class CameraController : MonoInstance<CameraController>
{
	/// <summary>
	/// Per-call cap in degrees on each axis of a swipe or drag rotation; the joystick overload does
	/// not apply it.
	/// </summary>
	private const float maxDeltaAngle = 10f;
	/// <summary>
	/// Upper bound on the frame time used for movement and recoil, so a 0.2 s hitch moves the
	/// camera as if only 1/15 s had passed.
	/// </summary>
	public const float MAX_DELTA_TIME = 1f/15;
	private static bool useInchSensitivity = true;
	
	/// <summary>
	/// Degrees per full screen width and height, used when inch sensitivity is off; setSensitivity
	/// picks a value between the min and max pairs.
	/// </summary>
	private static Vector2 minSensitivity = new Vector2(180,90);
	private static Vector2 maxSensitivity = new Vector2(360,180);
	/// <summary>
	/// Degrees per inch of swipe on x and y, used while useInchSensitivity is on.
	/// </summary>
	private static Vector2 minSensitivityInch = new Vector2(30,7.5f);
	private static Vector2 maxSensitivityInch = new Vector2(90,22.5f);
	
	private Vector2 preTouchPos;
	/// <summary>
	/// Last position of each finger and whether that finger is being tracked, both indexed by
	/// fingerId, so only ids 0 to 9 are accepted.
	/// </summary>
	private Vector2[] preTouchPosList = new Vector2[10];
	private bool[] isTouchUseFlags = new bool[10];//检测手指是否在当前屏幕内的标识符
	private bool hasTouch = false;
	public float walkSpeed = 0;
	public float rotateSensitivity_X = 0;
	public float rotateSensitivity_Y = 0;
	private Vector3 targetPos = new Vector3(0,2.5f,0);
	public Transform cameraHolder;
	public MyJoyStick joyStick;//摇杆		
	public float angleUpClamp = 60f;
	public float angleDownClamp = 60f;
	public BacklashSimulator backlashSimulator;
	public AnimationCurve curve;
	public bool isLerpRotate = false;
	public AnimationCurve curveLerpRotate;
	private float dpi;
	public Regulator timeRegulator = new Regulator(1);
	
	public float lerpRotateTime = 1;
	public float angleLeftClamp = -90;//最大只能横向转动90度
	public float angleRightClamp = 90;//最大只能横向转动90度
	public float starEulerY = 0;//起始时的横向夹角
	public Radar radar;
	private Quaternion targetLerpRotation;
	private Quaternion startLerpRotation;
	
	/// <summary>
	/// Each entry holds the starting yaw in x and the left and right clamp offsets from that yaw in
	/// y and z; the index is the CarDirection value.
	/// </summary>
	public Vector3[] angleHorizontalClampList_1 = 
	{
		new Vector3(0,-45,45),
		new Vector3(90,-45,45),
		new Vector3(180,-45,45),
		new Vector3(270,-45,45)
	};
	
	/// <summary>
	/// Two entries per direction: index is direction*2, plus 1 unless the game state says
	/// two-direction play starts looking left.
	/// </summary>
	private Vector3[] angleHorizontalClampList_2 = 
	{
		new Vector3(0,-45,135),
		new Vector3(0,-135,45),
		new Vector3(90,-45,135),
		new Vector3(90,-135,45),
		new Vector3(180,-45,135),
		new Vector3(180,-135,45),
		new Vector3(270,-45,135),
		new Vector3(270,-135,45)
	};
	
	public Vector3[] angleHorizontalClampList_3 = 
	{
		new Vector3(  0,-135,135),
		new Vector3( 90,-135,135),
		new Vector3(180,-135,135),
		new Vector3(270,-135,135)
	};
	
	private float lerpTimeFlag = 0;
	private AnimationState animGunShake;//gun后座指标
	void Start()
	{
		// The recoil simulator receives the pitch clamps as they are at Start; later changes to
		// angleUpClamp or angleDownClamp do not reach it.
		backlashSimulator = new BacklashSimulator(this.transform,angleUpClamp,angleDownClamp);
		
		// dpi converts swipe pixels to inches in updateRotate; the editor uses a fixed 200.
		dpi = Screen.dpi;
		if(Application.platform == RuntimePlatform.WindowsEditor)
			dpi = 200;
		// Kept so shake() can restart this clip by resetting its time and weight instead of
		// calling Play.
		animGunShake = cameraHolder.animation["camera_shake"];
		//动画层的设置
		cameraHolder.animation["camera_shake_rocket_emit"].layer = 1;
		// On legacy Animation, clips on higher layers take precedence over lower ones, so
		// camera_car_die and camera_in at layer 4 override the explosion and hit shakes.
		cameraHolder.animation["camera_shake_damaged"].layer = 1;
		cameraHolder.animation["camera_shake_explode"].layer = 3;
		cameraHolder.animation["camera_shake_explode_little"].layer = 2;
		cameraHolder.animation["camera_car_die"].layer = 4;
		cameraHolder.animation["camera_in"].layer = 4;
	}
	
	/// <summary>
	/// Example: direction index 1 with one allowed direction gives yaw 90 and clamps -45 and 45, so
	/// yaw may range from 45 to 135. With clamping off, only the starting yaw is taken and the
	/// clamps keep their values. Any count other than 1 or 2 uses the 270-degree table.
	/// </summary>
	public void setStartRotation(CarDirection startLookDirection,int canLookDirectionCount)
	{
		int dIndex = (int)startLookDirection;
		if(!MonoInstance<GameStateController>.instance.isClampCameraAngle)
		{
			starEulerY = angleHorizontalClampList_3[dIndex].x;
		}
		else if(canLookDirectionCount == 1)
		{
			starEulerY = angleHorizontalClampList_1[dIndex].x;
			angleLeftClamp = angleHorizontalClampList_1[dIndex].y;
			angleRightClamp = angleHorizontalClampList_1[dIndex].z;
		}
		else if(canLookDirectionCount == 2)
		{
			int halfIndex = MonoInstance<GameStateController>.instance.isTwoDirecontStartLookLeft?0:1;
			dIndex = dIndex*2+halfIndex;
			starEulerY = angleHorizontalClampList_2[dIndex].x;
			angleLeftClamp = angleHorizontalClampList_2[dIndex].y;
			angleRightClamp = angleHorizontalClampList_2[dIndex].z;
		}
		else
		{
			starEulerY = angleHorizontalClampList_3[dIndex].x;
			angleLeftClamp = angleHorizontalClampList_3[dIndex].y;
			angleRightClamp = angleHorizontalClampList_3[dIndex].z;
		}
		// Resets pitch to zero and keeps roll.
		transform.eulerAngles = new Vector3(0,starEulerY,transform.eulerAngles.z);
		radar.init(starEulerY);
	}
	
	/// <summary>
	/// 当前角度是否可以射击敌人，主要用于炮塔，判定当前攻击角是否可以以炮击中目标
	/// </summary>
	/// <returns><c>true</c>, if point can hit was ined, <c>false</c> otherwise.</returns>
	/// <param name="pos">Position.</param>
	public bool isPosCanHitWhenClampAngle(Vector3 pos)
	{
		if(MonoInstance<GameStateController>.instance.isClampCameraAngle)
		{
			float posAngle = Vector3.Angle(pos,Vector3.forward);//得到垂直 夹角
			if(!MathHelper.isDirectionAtDirecitonRight(Vector3.forward,pos))
				posAngle = 360-posAngle;
			if(starEulerY > 180)
				posAngle += 360;
			if(posAngle > (180+starEulerY))
				posAngle -= 360;
			// Shrinks the window by 5 degrees on each side, so a target right at the visible edge
			// counts as out of reach.
			float offsetAngle = 5;//允许显示边界线移动一下，还是可以射击
			float tAngleLeftClamp = angleLeftClamp + offsetAngle;
			float tAngleRightClamp = angleRightClamp - offsetAngle;
			if(posAngle < (tAngleLeftClamp+starEulerY))
			{
				return false;
			}
			else if(posAngle > (tAngleRightClamp+starEulerY))
			{
				return false;
			}
		}
		return true;
	}
	
	
	public void rocketEmitShake()
	{
		cameraHolder.animation.Play("camera_shake_rocket_emit");
	}
	
	public void carDieShake()
	{
		cameraHolder.animation.Play("camera_car_die");
	}
	
	public void shakeDamaged()
	{
		// While the clip is still playing, further hits neither restart it nor flash the blood
		// overlay again.
		if(!cameraHolder.animation.IsPlaying("camera_shake_damaged"))
		{
			cameraHolder.animation.Play("camera_shake_damaged");
			UIPlaying.instance.flashScreenBlood();
		}
	}
	
	public void shakeExplode(bool isLittle)
	{
		if(isLittle)
			cameraHolder.animation.Play("camera_shake_explode_little");
		else
			cameraHolder.animation.Play("camera_shake_explode");
	}
	
	/// <summary>
	/// Vector2.Lerp clamps factor to 0 to 1; for example, 0.5 in inch mode gives 60 and 15 degrees
	/// per inch.
	/// </summary>
	public void setSensitivity(float factor)
	{
		Vector2 sensitive;
		if(useInchSensitivity)
		{
			sensitive =Vector2.Lerp(minSensitivityInch,maxSensitivityInch,factor);
		}
		else
		{
			sensitive =Vector2.Lerp(minSensitivity,maxSensitivity,factor);
		}
		rotateSensitivity_X = sensitive.x;
		rotateSensitivity_Y = sensitive.y;
	}
	
	public void onShoot()
	{
	}
	
	public void shake()
	{
		// Rewinds the cached recoil state to time 0 at full weight, which restarts it even while
		// it is playing.
		animGunShake.enabled = true;
		animGunShake.weight = 1;//设置本段时间的比重，相对前比重
		animGunShake.time = 0;
	}
	
	void LateUpdate()
	{
		// Paused or dead: no input, movement, recoil or tutorial check runs.
		if(MonoInstance<GameStateController>.instance.isPauseGame||MonoInstance<Car>.instance.hasDie)
			return;
		
		float deltaTime = Time.deltaTime;
		
		// Skips the frame when time is nearly frozen, so slow motion below 0.1 also stops camera
		// input.
		if(Time.timeScale < 0.1f||deltaTime < 0.0001f)
			return;
		
		// While lerping, input, joystick movement and recoil are all skipped. The timer uses the
		// unclamped deltaTime, and the frame that passes lerpRotateTime still applies one last
		// slerp.
		if(isLerpRotate)
		{
			lerpTimeFlag += deltaTime;
			if(lerpTimeFlag > lerpRotateTime)
			{
				isLerpRotate = false;
			}
			transform.rotation = Quaternion.Slerp(startLerpRotation,targetLerpRotation,curveLerpRotate.Evaluate(lerpTimeFlag/lerpRotateTime));
			return;
		}
		
		if(deltaTime > MAX_DELTA_TIME)
			deltaTime = MAX_DELTA_TIME;
		
		if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(Input.GetMouseButtonDown(1))
			{
				// On the press frame it only stores the position, so the first drag frame gives a
				// small delta instead of a jump from the last stored point.
				preTouchPos = Input.mousePosition;
			}
			else if(Input.GetMouseButton(1))//手指按下
			{	
				// Returns from LateUpdate entirely, so while a grenade or landmine is being placed
				// the joystick and recoil steps are skipped too.
				if(HandGrenadeSetter.instance.hasItem||MonoInstance<LandmineSetter>.instance.hasItem)
					return;
					
				Vector3 deltaPosWork = Vector3.forward*Input.GetAxis("Vertical");
				deltaPosWork += Vector3.right*Input.GetAxis("Horizontal");
				transform.position = transform.position + transform.rotation* deltaPosWork*walkSpeed*deltaTime;
				
				Vector2 currentPos = Input.mousePosition;//获取当前点击屏幕坐标
				Vector2 deltaPos = currentPos - preTouchPos;
				preTouchPos = currentPos;
				updateRotate(deltaPos);
			}
		}
		else
		{
			if(Input.touchCount>0)
			{
				int rotateFingerCount = 0;//用于屏蔽，同事旋转的手指数只有一个
				for(int i=0;i<Input.touchCount;i++)
				{
					// Unlike the editor branch, this only stops touch handling; the joystick and
					// recoil below still run.
					if(HandGrenadeSetter.instance.hasItem||MonoInstance<LandmineSetter>.instance.hasItem)
						break;
					
					Touch touch = Input.GetTouch(i);
					if(touch.fingerId>=10||touch.fingerId<0)//只允许10个手指输入
						continue;
					//如果该手指被使用，则跳过此次
					if(MonoInstance<TouchHelper>.instance.isTouchLocked(touch.fingerId))
						continue;
						
					if(touch.phase == TouchPhase.Began)//手指按下
					{
						preTouchPosList[touch.fingerId] = touch.position;
						isTouchUseFlags[touch.fingerId] = true;
					}
					else if(touch.phase == TouchPhase.Ended||
							touch.phase == TouchPhase.Canceled)//手指抬起
					{
						// The release frame applies the final movement since the last frame, then
						// stops tracking the finger.
						if(isTouchUseFlags[touch.fingerId])
						{
							isTouchUseFlags[touch.fingerId] = false;
							Vector2 newPos = touch.position;
							Vector2 deltaPos = newPos - preTouchPosList[touch.fingerId];
								
							updateRotate(deltaPos);
							preTouchPosList[touch.fingerId] = newPos;
						}
					}
					else//手指滑动
					{
						// A moving finger that was not tracked, for example one that was locked
						// when it began, starts being tracked here without rotating on this frame.
						if(!isTouchUseFlags[touch.fingerId])
						{
							preTouchPosList[touch.fingerId] = touch.position;
							isTouchUseFlags[touch.fingerId] = true;
						}
						else
						{
							Vector2 newPos = touch.position;
							Vector2 deltaPos = newPos - preTouchPosList[touch.fingerId];
							updateRotate(deltaPos);
							preTouchPosList[touch.fingerId] = newPos;
						}
					}
					// Counts each processed touch and stops after the second, so at most two
					// fingers rotate the camera per frame, and both of them add rotation.
					rotateFingerCount++;
					if(rotateFingerCount>1)//屏蔽，同时旋转的手指超过2个
						break;
				}
			}	
		}
		
		//手指摇杆控制
		if(joyStick!=null&&joyStick.isInActiveState)
		{
			// The joystick only moves the camera, relative to its current facing; it does not
			// rotate it.
			Vector3 deltaPosWork = Vector3.forward*joyStick.position.y;//垂直
			deltaPosWork += Vector3.right*joyStick.position.x;//水平
			transform.position = transform.position + transform.rotation* deltaPosWork*walkSpeed*deltaTime;
		}
		
		backlashSimulator.simulate(deltaTime);//摄像机后坐力
		//教学提示，显示炸弹，防止角度大后，引导不可见
		if(timeRegulator.isReady(deltaTime))
			MonoInstance<TutorialController>.instance.onGunnerCameraLookDirection(this.transform);//枪手处于射击状态---引导
	}
	/// <summary>
	/// 处理滑动
	/// </summary>
	/// <param name="deltaPos">Delta position.</param>
	private void updateRotate(Vector2 deltaPos)
	{
		Vector2 deltaWorkPos;
		if(useInchSensitivity)
			deltaWorkPos = new Vector2(deltaPos.x/dpi,deltaPos.y/dpi);
		else
			deltaWorkPos = new Vector2(deltaPos.x/Screen.width,deltaPos.y/Screen.height);
		
		float angleY = transform.eulerAngles.x;
		float angleX = transform.eulerAngles.y;
		float deltaAngleY = -deltaWorkPos.y*rotateSensitivity_Y ;
		float deltaAngleX = deltaWorkPos.x*rotateSensitivity_X;
		
		deltaAngleY = Mathf.Clamp(deltaAngleY,-maxDeltaAngle,maxDeltaAngle);
		deltaAngleX = Mathf.Clamp(deltaAngleX,-maxDeltaAngle,maxDeltaAngle);
		
		angleY += deltaAngleY;
		angleX += deltaAngleX;
		
		
		// eulerAngles.x is read back as 0 to 360; values from 270 up are upward pitch, so 330
		// becomes -30 before the clamp from -angleUpClamp to angleDownClamp.
		if(angleY>=270)
			angleY -= 360;
		angleY = Mathf.Clamp(angleY,-angleUpClamp,angleDownClamp);
		
		if(MonoInstance<GameStateController>.instance.isClampCameraAngle)
		{//防止摄像头在X轴上的突然反转
			// Unwraps yaw so the window around starEulerY is continuous. Example: starting yaw 270
			// with clamps -45 and 45, a yaw of 10 becomes 370, is not folded back, and is clamped
			// to 315. With a starting yaw of 0, a yaw of 350 folds to -10 and stays inside the
			// window.
			if(starEulerY > 180)
				angleX += 360;
			if(angleX > (180+starEulerY))
				angleX -= 360;
			if(angleX < (angleLeftClamp+starEulerY))
				angleX = angleLeftClamp+starEulerY;
			else if(angleX > (angleRightClamp+starEulerY))
				angleX = angleRightClamp+starEulerY;
		}
		transform.eulerAngles = new Vector3(angleY,angleX,transform.eulerAngles.z);
	}
	
	/// <summary>
	/// 处理摇杆
	/// </summary>
	public void updateRotate(Vector2 joyPos,float deltaTime)
	{	
		float angleY = transform.eulerAngles.x;
		float angleX = transform.eulerAngles.y;
		float deltaAngleY = -joyPos.y*rotateSensitivity_Y * deltaTime;
		float deltaAngleX = joyPos.x*rotateSensitivity_X * deltaTime;
		
		angleY += deltaAngleY;
		angleX += deltaAngleX;
		
		
		if(angleY>=270)
			angleY -= 360;
		angleY = Mathf.Clamp(angleY,-angleUpClamp,angleDownClamp);
		
		if(MonoInstance<GameStateController>.instance.isClampCameraAngle)
		{//防止摄像头在X轴上的突然反转
			if(starEulerY > 180)
				angleX += 360;
			if(angleX > (180+starEulerY))
				angleX -= 360;
			if(angleX < (angleLeftClamp+starEulerY))
				angleX = angleLeftClamp+starEulerY;
			else if(angleX > (angleRightClamp+starEulerY))
				angleX = angleRightClamp+starEulerY;
		}
		transform.eulerAngles = new Vector3(angleY,angleX,transform.eulerAngles.z);
	}
	
	public void simulateBacklash()
	{
		// Only starts recoil; the simulate call in LateUpdate advances it each frame.
		backlashSimulator.onShoot();
	}
	
	public void startLerpRotate(float lerpTime)
	{
		lerpRotateTime = lerpTime;
		isLerpRotate = true;
		startLerpRotation = this.transform.rotation;
		// The target has zero pitch and roll and the starting yaw from setStartRotation.
		targetLerpRotation = Quaternion.Euler(new Vector3(0,starEulerY,0));
		lerpTimeFlag = 0;
	}
}
