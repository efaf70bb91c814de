/*
 * Places the highway zombies. Two distance events on the taximeter fire at the current section's
 * spacings: an attack zombie of the section's drawn type stands at a roadside, on the side that has
 * had fewer so far, and a bonus zombie stands on the free ground of the road. Both appear
 * ZOMBIE_CREATE_ZPOS ahead and then move with the road. Zombies are pooled under this object:
 * recycle hides one and keeps it for its prefab, and a zombie whose parent is not this object is
 * hanging on the car.
 */
using UnityEngine;
using System.Collections.Generic;

public class H_ZombieCreator : MonoInstance<H_ZombieCreator>
{
	/// <summary>
	/// One prefab per attack zombie type, indexed as the section's attackZombieTypeList.
	/// </summary>
	public GameObject[] attackZombiePrefabList;
	public GameObject bonusZombiePrefab;

	public List<H_Zombie> usingAttackZombieList = new List<H_Zombie>();
	public List<H_Zombie> usingBonusZombieList = new List<H_Zombie>();

	private List<H_Zombie>[] storedAttackZombieLists;
	private List<H_Zombie> storedBonusZombieList = new List<H_Zombie>();

	public int leftCreatedCount;
	public int rihgtCreatedCount;

	/// <summary>
	/// Zombies nearer than this ahead of the car are cleared when the game continues.
	/// </summary>
	public float clearNearDistance = 30f;

	void Awake()
	{
		base.Awake();

		storedAttackZombieLists = new List<H_Zombie>[attackZombiePrefabList.Length];
		for (int i = 0; i < storedAttackZombieLists.Length; i++) {
			storedAttackZombieLists[i] = new List<H_Zombie>();
		}
	}

	void Start()
	{
		H_SectionController section = MonoInstance<H_SectionController>.instance;
		MonoInstance<H_Taximeter>.instance.registerDistanceEvent(new DistanceEventObject(createAttackZombie, section.getAttackZombieCreateSpace(), false, section.getAttackZombieCreateSpace));
		MonoInstance<H_Taximeter>.instance.registerDistanceEvent(new DistanceEventObject(createBonusZombie, section.getBonusZombieCreateSpace(), false, section.getBonusZombieCreateSpace));
	}

	private H_Zombie getZombie(GameObject prefab, List<H_Zombie> storedList)
	{
		H_Zombie zombie;
		if (storedList.Count > 0) {
			zombie = storedList[0];
			storedList.RemoveAt(0);
		} else {
			GameObject oj = Instantiate(prefab) as GameObject;
			oj.transform.parent = transform;
			zombie = oj.GetComponent<H_Zombie>();
		}
		return zombie;
	}

	private bool getCreateSide()
	{
		if (leftCreatedCount < rihgtCreatedCount) {
			return true;
		}
		if (rihgtCreatedCount < leftCreatedCount) {
			return false;
		}
		return Random.Range(0, 2) == 0;
	}

	private void createAttackZombie()
	{
		int type = MonoInstance<H_SectionController>.instance.getCreateAttackZombieType();
		if (type < 0) {
			return;
		}

		bool isLeft = getCreateSide();
		if (isLeft) {
			leftCreatedCount++;
		} else {
			rihgtCreatedCount++;
		}

		float z = H_CreatePosHelper.ZOMBIE_CREATE_ZPOS;
		float x = H_CreatePosHelper.getOneSideRandomXPos(z, isLeft);

		H_Zombie zombie = getZombie(attackZombiePrefabList[type], storedAttackZombieLists[type]);
		zombie.type = type;
		zombie.isBonusZombie = false;
		zombie.isInLeft = isLeft;
		showZombie(zombie, new Vector3(x, 0, z));
		usingAttackZombieList.Add(zombie);
	}

	private void createBonusZombie()
	{
		float z = H_CreatePosHelper.ZOMBIE_CREATE_ZPOS;
		float x = H_CreatePosHelper.getRandomXPos(z);

		H_Zombie zombie = getZombie(bonusZombiePrefab, storedBonusZombieList);
		zombie.isBonusZombie = true;
		zombie.isInLeft = x < 0;
		showZombie(zombie, new Vector3(x, 0, z));
		usingBonusZombieList.Add(zombie);
	}

	private void showZombie(H_Zombie zombie, Vector3 pos)
	{
		zombie.transform.parent = transform;
		zombie.gameObject.SetActiveRecursively(true);
		zombie.setPos(pos);
		zombie.reset();
	}

	public void recycle(H_Zombie zombie)
	{
		zombie.gameObject.SetActiveRecursively(false);

		if (zombie.isBonusZombie) {
			if (usingBonusZombieList.Remove(zombie)) {
				storedBonusZombieList.Add(zombie);
			}
		} else {
			if (usingAttackZombieList.Remove(zombie)) {
				storedAttackZombieLists[zombie.type].Add(zombie);
			}
		}
	}

	private void recycleAll(List<H_Zombie> list, bool onlyNearCar)
	{
		for (int i = list.Count - 1; i >= 0; i--) {
			H_Zombie zombie = list[i];
			if (!onlyNearCar || zombie.transform.position.z < clearNearDistance) {
				MonoInstance<H_Car>.instance.detachZombieFromHang(zombie);
				zombie.recycleZombie();
			}
		}
	}

	/// <summary>
	/// On continuing, the zombies about to reach the car, or behind it, are taken away.
	/// </summary>
	public void clearNearCarZombie()
	{
		recycleAll(usingAttackZombieList, true);
		recycleAll(usingBonusZombieList, true);
	}

	public void reset()
	{
		recycleAll(usingAttackZombieList, false);
		recycleAll(usingBonusZombieList, false);
		leftCreatedCount = 0;
		rihgtCreatedCount = 0;
	}

	public void destroyAll()
	{
		destroyList(usingAttackZombieList, true);
		destroyList(usingBonusZombieList, true);
		foreach (List<H_Zombie> list in storedAttackZombieLists) {
			destroyList(list, false);
		}
		destroyList(storedBonusZombieList, false);
	}

	private void destroyList(List<H_Zombie> list, bool isUsing)
	{
		foreach (H_Zombie zombie in list) {
			if (isUsing) {
				MonoInstance<H_Car>.instance.detachZombieFromHang(zombie);
				zombie.hideHealthProgress();
			}
			Destroy(zombie.gameObject);
		}
		list.Clear();
	}
}
