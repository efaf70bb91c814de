/*
 * Lets the player drag a hand grenade from a UI button onto the scene and detonate it there. A
 * drag starts only when saved stock plus the in-game bonus is at least one; otherwise the item
 * store opens. While dragging, Update keeps the target marker under the pointer by raycast.
 * Releasing explodes at the marker, damages CollideObjects in range and spends one grenade.
 * hasItem follows the button press and is cleared half a second after a drop or cancel.
 */
using UnityEngine;
using System.Collections;

public class HandGrenadeSetter : MonoBehaviour {
	public static HandGrenadeSetter instance = null;
	public MyButton btHolder;
	public bool hasDragButton = false;
	public Transform target;
	public GameObject btnHandGrenade;
	public float damageRange = 5;
	public float damage = 5;
	
	
	private bool isDrag;
	public bool hasItem;
	
	private void explosion ()
	{
		MonoInstance<FactoryController>.instance.create (ObjectType.PARTICLE_EXPLOSION, target.position);
		Vector3 center = target.position;
		// Each CollideObject in the sphere gets damage scaled by Rocket.calcDamageFacotr for its
		// distance from the centre, pushed along the direction from the centre to it.
		Collider[] colliders = Physics.OverlapSphere (center, damageRange);
		
		for (int i=0; i<colliders.Length; i++) {
			CollideObject co = colliders [i].GetComponent<CollideObject> ();
			
			if (co != null) {
				for (CollideObject c = co; c != null; c = c.parent)
					c.dieType = ZombieDieType.HAND_GREADE;
				
				
				co.onExplosion (co.transform.position - center, damage * Rocket.calcDamageFacotr (center, co, damageRange));
			}
		}
		
		// A sqrMagnitude below 400 means the blast is within 20 units of the world origin; blasts
		// inside and outside that radius pick different camera shakes.
		if (center.sqrMagnitude < 400) {
			MonoInstance<CameraController>.instance.shakeExplode (false);
		} else {
			MonoInstance<CameraController>.instance.shakeExplode (true);
		}
		MonoInstance<AudioController>.instance.play (AudioType.EXPLODE);
		
		
	}
	
	public IEnumerator ResetHasItem ()
	{
		yield return new WaitForSeconds (0.5f);
		SetItemValue (false);
	}
	void SetItemValue (bool _value)
	{
		hasItem = _value;
	}
	
	public void onBtClick (GameObject bt)
	{
	
		// Tapping never uses a grenade; it only opens the store when none are left.
		if (GameData.handGrenades + MonoInstance<GameStateController>.instance.handGrenadesAdd < 1) {
			UIItemStoreDialog.instance.showItemDialog (ItemType.HAND_GRENADE);
			hasDragButton = false;
		
		}
		
	}
	public void onBtnDrag (GameObject obj, Vector2 delta)
	{
		if (!isDrag) {
			isDrag = true;
			onBtDragStart ();
		}
	}
	public void onBtnDrop (GameObject obj, bool isPress)
	{
		// A release after a drag detonates; any other press or release only records the press
		// state in hasItem.
		if (!isPress && isDrag) {
			isDrag = false;
			SetItemValue (false);
			onBtDragEnd ();
		} else {
			SetItemValue (isPress);
		}
	}
	
	public void onBtDragCancel ()
	{
		if (hasDragButton) {
			hasDragButton = false;
			target.gameObject.SetActiveRecursively (false);
			StartCoroutine (ResetHasItem ());
		}
	}
	public void onBtDragEnd ()
	{
		if (hasDragButton) {
			hasDragButton = false;
			target.gameObject.SetActiveRecursively (false);
			explosion ();
			MonoInstance<TaskSystem>.instance.onUseItem (ItemType.HAND_GRENADE);
			// Saved stock is spent first, then the in-game bonus, e.g. 0 saved and 2 bonus leaves
			// the bonus at 1.
			if (GameData.handGrenades >= 1) {
				GameData.handGrenades--;
			} else {
				MonoInstance<GameStateController>.instance.handGrenadesAdd--;
			}
			
			UIPlaying.instance.refreshHandGrenadeNum (GameData.handGrenades + MonoInstance<GameStateController>.instance.handGrenadesAdd);
			MonoInstance<TutorialController>.instance.onSetHandGrenade ();	
			StartCoroutine (ResetHasItem ());
		}
	}
	public void onBtDragStart ()
	{
		if (GameData.handGrenades + MonoInstance<GameStateController>.instance.handGrenadesAdd < 1) {
			UIItemStoreDialog.instance.showItemDialog (ItemType.HAND_GRENADE);
			hasDragButton = false;
			return;
		}
		hasDragButton = true;
		target.gameObject.SetActiveRecursively (true);
	}
	
	
	
	
	


	
	
	void Awake ()
	{
		instance = this;
	}
	void OnDestroy ()
	{
		instance = null;
	}
	
	void Start ()
	{
		if (GameController.isPropertyGetFromDataStore) {
			OtherProperty op = OthersPropertyData.getCareerHandGrenadeProperty ();
			damage = op.damage ;
			damageRange = op.damageRadius;
		}
		UIBase.AddBtnDelegateEvent (btnHandGrenade, onBtClick);
		
		UIBase.AddBtnDragDelegateEvent (btnHandGrenade, onBtnDrag);
		UIBase.AddBtnDelegateEvent (btnHandGrenade, onBtnDrop);
		SetItemValue (false);
	}
	
	
	
	void Update ()
	{
		if (hasDragButton) {
			updateTarget (Input.mousePosition);
		}
	}
	
	public void updateTarget (Vector3 touchPos)
	{
		// While the mouse button is held, the live pointer position replaces the one passed in.
		if (Input.GetMouseButton (0)) {
			touchPos = Input.mousePosition;
		}
		RaycastHit rch;
		Ray ray = Camera.main.ScreenPointToRay (touchPos);
		// On a hit the marker sits 0.05 off the surface and faces along its normal; with no hit it
		// floats 40 units along the ray and faces the camera.
		if (Physics.Raycast (ray, out rch)) {
			target.position = rch.point + rch.normal * 0.05f;
			target.rotation = Quaternion.LookRotation (rch.normal);
		} else {
			
			target.position = ray.origin + ray.direction * 40;
			target.LookAt (ray.origin);
		}
		
		
		
		
	}
}
