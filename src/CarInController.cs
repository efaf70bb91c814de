/*
 * Plays the intro in which the chosen car drives in. startCarIn loads the car, gun and rocket
 * prefabs, mounts the weapons on the car, disables the camera and H_Car, and schedules the brake
 * at 1.5 s and the fade at 2.5 s. A click can start the same fade earlier. From the fade start,
 * onImgBlackAnimHalf at 0.7 s resets the camera and starts the game, and destroy at 2 s removes
 * this object. hasDarkOut lets the fade start only once, and isSkip cancels the scheduled brake
 * and fade.
 */
using UnityEngine;

public class CarInController : MonoInstance<CarInController> {
	
	//data
	public Transform weaponHolder;
	public Transform carHolder;
	public float speed;
	public GUITexture imgBlack; 
	public CameraController cameraCtrl;
	
	/// <summary>
	/// 车子的动画播放结束，下一步操作
	/// </summary>
	private void onCarAnimOver()
	{
		if(!isSkip)
		{
			imgBlack.animation.Play();
			// Both delays count from the start of the fade.
			Invoke("onImgBlackAnimOver",2);
			Invoke("onImgBlackAnimHalf",0.7f);
			hasDarkOut = true;
		}
	}
	/// <summary>
	/// 车子刹车动画
	/// </summary>
	private void onCarBrake()
	{
		if(!isSkip)
		{
			MonoInstance<AudioController>.instance.play(AudioType.CAR_BRAKE);
			speed = 0;
		}
	}
	
	private void onImgBlackAnimHalf()
	{
		// Puts the camera back at the play height and turns it to the starting yaw from
		// setStartRotation with zero pitch.
		cameraCtrl.transform.position = new Vector3(0,2.5f,0);
		cameraCtrl.enabled = true;
		carHolder.gameObject.SetActiveRecursively(false);
		cameraCtrl.transform.eulerAngles = new Vector3(0,cameraCtrl.starEulerY,cameraCtrl.transform.eulerAngles.z);
		
		MonoInstance<GameStateController>.instance.init();
		cameraCtrl.cameraHolder.animation.Play("camera_in");
		animation.Stop();
	}
	private void onImgBlackAnimOver()
	{
		destroy();
	}
	
	public void destroy()
	{
		// The camera is moved out first because children are destroyed with their parent.
		cameraCtrl.transform.parent = transform.parent;
		Destroy(this.gameObject);
		
		System.GC.Collect();
		
		// Frees the intro prefabs and other assets that are no longer referenced after the
		// destroy.
		Resources.UnloadUnusedAssets();
	}
	
	
	public void startCarIn()
	{
		// Resetting these flags lets the intro run again.
		isSkip = false;
		hasDarkOut = false;
		//1 add car model
		Object o = Resources.Load("Highway/Car_"+(GameController.carType+1)+"_Root");
		if(o!=null)
		{
			GameObject car= Instantiate(o)as GameObject;
			if(car!=null)
			{
				car.SetActiveRecursively(true);
				car.transform.parent = carHolder;
				car.transform.localPosition = Vector3.zero;
				car.transform.localRotation = Quaternion.identity;
				
				
				// The car prefab must carry P_WeaponHolderPointGetter, and the gun and rocket are
				// added under weaponHolder.
				weaponHolder.parent=car.GetComponent<P_WeaponHolderPointGetter>().holderPoint;
				weaponHolder.localPosition = Vector3.zero;
				weaponHolder.localRotation = Quaternion.identity;
				
			}
		}
		
		//2 gun
		o = Resources.Load("Highway/gun"+(GameController.gunType+1)+"_point");
		if(o!=null)
		{
			GameObject gun= Instantiate(o) as GameObject;
			if(gun!=null)
			{
				gun.SetActiveRecursively(true);
				gun.transform.parent = weaponHolder;
				gun.transform.localPosition = Vector3.zero;
				gun.transform.localRotation = Quaternion.identity;
			}
		}
		
		//3 rocket
		o = Resources.Load("Highway/rocket"+(GameController.rocketType+1)+"_Point");
		if(o!=null)
		{
			GameObject rocket = Instantiate(o) as GameObject;
			if(rocket!=null)
			{
				rocket.SetActiveRecursively(true);
				rocket.transform.parent = weaponHolder;
				rocket.transform.localPosition = Vector3.zero;
				rocket.transform.localRotation = Quaternion.identity;
			}
		}
		
		if(MonoInstance<H_Car>.instance!=null)
			MonoInstance<H_Car>.instance.enabled = false;
		animation.Play();
		Invoke("onCarAnimOver",2.5f);
		Invoke("onCarBrake",1.5f);
		
		// Camera input stays off until onImgBlackAnimHalf turns it back on.
		cameraCtrl.enabled = false;
	}
	
	void Start () 
	{
		speed = 10;
	}

	// Update is called once per frame
	void Update () 
	{
		
		// Wheels turn at speed*100 degrees per second, so 1000 at the start speed of 10, until
		// onCarBrake sets speed to 0.
		if(MonoInstance<H_Car>.instance!=null)
			updateWheel(speed);
		
		if(!hasDarkOut)
		{
			// The mouse must be both pressed and released while this object is active; a release
			// alone does not skip.
			if(Input.GetMouseButtonDown(0))
			{
				isTouchDown = true;
			}
			if(isTouchDown && Input.GetMouseButtonUp(0))
			{
				isSkip = true;
				imgBlack.animation.Play();
				Invoke("onImgBlackAnimOver",2);
				Invoke("onImgBlackAnimHalf",0.7f);
				hasDarkOut = true;
			}
		}
	}
	
	/// <summary>
	/// hasDarkOut blocks a second fade; isSkip cancels onCarAnimOver and onCarBrake after a skip.
	/// </summary>
	private bool hasDarkOut = false;
	private bool isSkip = false;
	private bool isTouchDown = false;
	
	private void updateWheel(float speed)
	{
		for(int i=0;i<MonoInstance<H_Car>.instance.forwardWheels.Length;i++)
		{
			MonoInstance<H_Car>.instance.forwardWheels[i].Rotate(Vector3.right,Time.deltaTime*speed*100,Space.Self);
		}
		for(int i=0;i<MonoInstance<H_Car>.instance.backWheels.Length;i++)
		{
			MonoInstance<H_Car>.instance.backWheels[i].Rotate(Vector3.right,Time.deltaTime*speed*100,Space.Self);
		}
	}
}
