/*
 * Lets the player drag a landmine from a UI button and place it on the ground. Drag start checks
 * saved stock plus the in-game bonus and opens the store when both are empty; otherwise it takes a
 * mine from the factory pool as a child of the marker. Update follows the pointer and tints the
 * marker green or red by whether the mine lies in an allowed area. Releasing inside an area leaves
 * the mine in the scene and spends one; otherwise, or on cancel, the mine returns to the pool.
 */
using UnityEngine;
using System.Collections;

public class LandmineSetter : MonoInstance<LandmineSetter>
{
	public MyButton btHolder;
	public bool hasDragButton = false;
	public Transform targetHolder;
	public Renderer targetHolderRender;
	
	public LayerMask layerMask;
	public Landmine landmine;
	public Renderer[] validRectsRender;
	public Rect[] validRects;
	
	public Material matTarget;
	
	public bool isDrag;
	public GameObject Landmine;
	public bool hasItem;
	
	private void createNewLandMine ()
	{
		landmine = MonoInstance<FactoryController>.instance.create (ObjectType.LAND_MINE).GetComponent<Landmine> ();
		landmine.transform.parent = targetHolder;
		landmine.transform.localPosition = Vector3.zero;
		// The collider stays off while the mine rides under the pointer and is turned back on when
		// the mine is placed or returned.
		landmine.disableCollider ();
	}
	
	private bool isInValidRect ()
	{
		// Tests the mine's world x and z against each rect; an empty validRects allows no spot at
		// all.
		for (int i=0; i<validRects.Length; i++) {
			if (validRects [i].Contains (new Vector2 (landmine.transform.position.x, landmine.transform.position.z))) {
				return true;
			}
		}
		return false;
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
	public void onBtnDrag (GameObject obj, Vector2 delta)
	{
		if (!isDrag) {
			isDrag = true;
			onBtDragStart ();
		}
	}
	public void onBtnDrop (GameObject obj, bool isPress)
	{
		// A release after a drag places the mine; other events only record the press state in
		// hasItem.
		if (!isPress && isDrag) {
			isDrag = false;
			SetItemValue (false);
			onBtDragEnd ();
		} else {
			SetItemValue (isPress);
		}
	}
	
	public void onBtClick (GameObject bt)
	{
	
		if (GameData.landmines + MonoInstance<GameStateController>.instance.landminesAdd < 1) {
			UIItemStoreDialog.instance.showItemDialog (ItemType.LANDMINE);
			hasDragButton = false;
		
		}
		
	}
	
	public void onBtDragCancel ()
	{
		if (hasDragButton) {
			hasDragButton = false;
			landmine.enableCollider ();
			landmine.transform.parent = transform;
			MonoInstance<FactoryController>.instance.recycle (landmine.type, landmine.gameObject);
			targetHolder.gameObject.SetActiveRecursively (false);
			StartCoroutine (ResetHasItem ());
		}
	}
	public void onBtDragEnd ()
	{
		if (hasDragButton) {
			hasDragButton = false;
			if (isInValidRect ()) {
				// Moving the mine out from under the marker keeps it where it is when the marker
				// is hidden below.
				landmine.transform.parent = transform;
				landmine.enableCollider ();
				
				MonoInstance<TaskSystem>.instance.onUseItem (ItemType.LANDMINE);
				// Saved stock is spent first, then the in-game bonus.
				if (GameData.landmines >= 1) {
					GameData.landmines--;
				} else {
					
					MonoInstance<GameStateController>.instance.landminesAdd--;
				}
				UIPlaying.instance.refreshLandmineNum (GameData.landmines + MonoInstance<GameStateController>.instance.landminesAdd);
				MonoInstance<AudioController>.instance.play (AudioType.SET_LANDMINE);
				MonoInstance<TutorialController>.instance.onSetLandmine ();	
			} else {
				landmine.enableCollider ();
				landmine.transform.parent = transform;
				MonoInstance<FactoryController>.instance.recycle (landmine.type, landmine.gameObject);
			}
			targetHolder.gameObject.SetActiveRecursively (false);
			StartCoroutine (ResetHasItem ());
		}
	}
	public void onBtDragStart ()
	{
		if (GameData.landmines + MonoInstance<GameStateController>.instance.landminesAdd < 1) {
			UIItemStoreDialog.instance.showItemDialog (ItemType.LANDMINE);
			hasDragButton = false;
			return;
		}
		hasDragButton = true;
		targetHolder.gameObject.SetActiveRecursively (true);
		createNewLandMine ();
	}
	
	
	
	void Start ()
	{
		UIBase.AddBtnDelegateEvent (Landmine, onBtClick);
		
		UIBase.AddBtnDragDelegateEvent (Landmine, onBtnDrag);
		UIBase.AddBtnDelegateEvent (Landmine, onBtnDrop);
		
		
		validRects = new Rect[validRectsRender.Length];
		for (int i=0; i<validRects.Length; i++) {
			// Each rect is the top-down footprint of a renderer's bounds, e.g. a min of (-5, y, 2)
			// and a size of (10, y, 4) give x -5..5 and z 2..6.
			validRects [i] = new Rect (validRectsRender [i].bounds.min.x, validRectsRender [i].bounds.min.z, validRectsRender [i].bounds.size.x, validRectsRender [i].bounds.size.z);
		}
		
		if (targetHolderRender != null) {
			// Reading material gives this renderer its own material instance, so the green or red
			// tint changes only the marker.
			matTarget = targetHolderRender.material;
		}
		SetItemValue (false);
	}
	
	
	void Update ()
	{
		if (hasDragButton) {
			updateTarget (Input.mousePosition);
			if (matTarget != null) {
				if (isInValidRect ()) {
					matTarget.color = Color.green;
				} else {
					matTarget.color = Color.red;
				}
			}
		}
	}
	
	public void updateTarget (Vector3 touchPos)
	{
		if (Input.GetMouseButton (0)) {
			touchPos = Input.mousePosition;
		}
		RaycastHit rch;
		Ray ray = Camera.main.ScreenPointToRay (touchPos);
		// Only layers in layerMask are hit; the marker is raised 0.05 above the hit point, or
		// floats 40 units along the ray when nothing is hit.
		if (Physics.Raycast (ray, out rch, Mathf.Infinity, layerMask)) {
			targetHolder.position = rch.point + Vector3.up * 0.05f;
		} else {
			
			targetHolder.position = ray.origin + ray.direction * 40;
		}
	}
}
