/*
 * Pools bullets, picking the prefab indexed by GameController.gunType at Start.
 */
using UnityEngine;

public class FactoryBullet : FactoryBase
{
	public GameObject[] bulletPrefabs;

	private void Start()
	{
		this.prefab = bulletPrefabs[GameController.gunType];
	}
}
