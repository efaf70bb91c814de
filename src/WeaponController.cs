/*
 * Switches the shared EmitterInput between the gun emitter and one heavy-weapon emitter, chosen by
 * GameController.rocketType in Start. Each switch updates the aim mode and the sprites of the gun
 * and rocket buttons, and plays a sound. Reload goes to whichever emitter is active, while added
 * ammo and property amounts always go to the selected heavy weapon.
 */
using UnityEngine;

public class WeaponController : MonoInstance<WeaponController> {

	public EmitterInput emitterInput;

	public Emitter gunEmitter;

	public Emitter[] greatWeaponEmitters;

	private Rect realRect;

	/// <summary>
	/// Fractions of the screen; for example, 1920x1080 gives a rect at (0, 108) of size 384x108.
	/// </summary>
	private Rect relativeRect = new Rect(0, 0.1f, 0.2f, 0.1f);

	public Texture[] gunTextures;

	public Texture[] rocketTextures;

	public int indexGreatWeapon = 0;

	public bool isGunEmitter = true;

	void Start()
	{
		indexGreatWeapon = GameController.rocketType;

		realRect = new Rect(relativeRect.x * Screen.width, relativeRect.y * Screen.height, 
		                    relativeRect.width * Screen.width, relativeRect.height * Screen.height);

		isGunEmitter = true;
		// Start always begins on the gun and sets the flag first, so the first switchWeapon(true)
		// does nothing.
		switchWeaponImp(gunEmitter);
	}

	public void switchWeapon(bool isGun)
	{
		// Asking for the weapon already in use does nothing, with no sprite change and no sound.
		if (isGunEmitter != isGun) {
		
			isGunEmitter = isGun;
			
			//是枪
			if(isGunEmitter)
			{
				Aim.instance.changeMode(Aim.AimState.GUN);
				switchWeaponImp(gunEmitter);

                UIPlaying.instance.uiGetter.btGun.GetComponent<UIButton>().normalSprite = "btn_game_gun";
                UIPlaying.instance.uiGetter.btGun.GetComponent<UISprite>().spriteName = "btn_game_gun";

                UIPlaying.instance.uiGetter.btRocket.GetComponent<UIButton>().normalSprite = "btn_game_canon2";
                UIPlaying.instance.uiGetter.btRocket.GetComponent<UISprite>().spriteName = "btn_game_canon2";
            }else{
				Aim.instance.changeMode(Aim.AimState.ROCKET);
				switchWeaponImp(greatWeaponEmitters[indexGreatWeapon]);

                UIPlaying.instance.uiGetter.btGun.GetComponent<UIButton>().normalSprite = "btn_game_gun2";
                UIPlaying.instance.uiGetter.btGun.GetComponent<UISprite>().spriteName = "btn_game_gun2";

                UIPlaying.instance.uiGetter.btRocket.GetComponent<UIButton>().normalSprite = "btn_game_canon";
                UIPlaying.instance.uiGetter.btRocket.GetComponent<UISprite>().spriteName = "btn_game_canon";
            }

			AudioController.instance.play(AudioType.GUN_ROCKET_SWITCH);
		}
	}

	private void switchWeaponImp(Emitter emitter)
	{
		// Hides the outgoing emitter before linking the new one to the input in both directions.
		if (emitterInput.emitter != null) {
			emitterInput.emitter.hide();
		}

		emitterInput.emitter = emitter;
		emitter.emitterInput = emitterInput;
		emitter.show();
	}

	public int getGreatWeaponPropertyAmounts()
	{
		// Reports the selected heavy weapon even while the gun is active.
		return greatWeaponEmitters[indexGreatWeapon].getPropertyAmounts();
	}

	public void reloadAmmo()
	{
		// Reloads whichever emitter the input currently points to.
		emitterInput.emitter.reload();
	}

	public void addAmmo(int count)
	{
		greatWeaponEmitters[indexGreatWeapon].onAddAmmo(count);
	}
}
