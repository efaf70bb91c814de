/*
 * The shock wave blast around the car. Setting clickToShock starts a wave when none is running
 * (a request made during a wave starts the next one after it). While isShocking, the ring grows
 * from the car to the emitter's damage radius over shockTime; every zombie the ring reaches is
 * hit once with the emitter's damage and control time. waveView shows the ring, scaled to its
 * current diameter, only while a wave runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShockWave : MonoBehaviour
{
	public ShockWaveEmitter emitter;
	public Transform waveView;
	public float shockTime = 0.5f;

	public bool clickToShock = false;
	public bool isShocking = false;

	private float timeFlag;
	private List<Zombie> hitZombies = new List<Zombie>();

	public void init()
	{
		clickToShock = false;
		isShocking = false;
		waveView.gameObject.SetActiveRecursively(false);
	}

	private void startShock()
	{
		clickToShock = false;
		isShocking = true;
		timeFlag = 0;
		hitZombies.Clear();
		waveView.gameObject.SetActiveRecursively(true);
		waveView.localScale = new Vector3(0, 1, 0);
	}

	private void endShock()
	{
		isShocking = false;
		hitZombies.Clear();
		waveView.gameObject.SetActiveRecursively(false);
	}

	private void Update()
	{
		if(!isShocking)
		{
			if(clickToShock)
				startShock();
			else
				return;
		}

		timeFlag += Time.deltaTime;
		float factor = Mathf.Clamp01(timeFlag / shockTime);
		float radius = emitter.property_damageRadius * factor;
		waveView.localScale = new Vector3(radius * 2, 1, radius * 2);

		Zombie[] zombies = MonoInstance<ZombieListGetter>.instance.getRangeZombies(radius);
		for(int i = 0; i < zombies.Length; i++)
		{
			if(!hitZombies.Contains(zombies[i]))
			{
				hitZombies.Add(zombies[i]);
				zombies[i].onShockWaveHit(emitter.property_damage, emitter.property_controlTime);
			}
		}

		if(factor >= 1)
			endShock();
	}
}
