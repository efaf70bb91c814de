/*
 * Keeps static lists of callbacks that run when a zombie is born or dies. Callers register a
 * delegate, and zombie code calls the matching handle method with the zombie. The lists are
 * static, so they outlive any one component.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManager : MonoBehaviour 
{
	public delegate void ZombieEvent(Zombie zombie);

	public static List<ZombieEvent> eventZombieBirthList = new List<ZombieEvent>();
	public static List<ZombieEvent> eventZombieDieList = new List<ZombieEvent>();

	private void Awake()
	{
		// Each EventManager that wakes empties both lists, dropping any callback registered before
		// it, so registration must come after this Awake.
		clear();
	}

	public static void clear()
	{
		eventZombieBirthList.Clear();
		eventZombieDieList.Clear();
	}
	
	public static void handleZombieBirthEvent(Zombie zombie)
	{
		if(eventZombieBirthList != null)
		{
			foreach(ZombieEvent evt in eventZombieBirthList)
			{
				evt(zombie);
			}
		}
	}
	
	public static void handleZombieDieEvent(Zombie zombie)
	{
		if(eventZombieDieList != null)
		{
			foreach(ZombieEvent evt in eventZombieDieList)
			{
				evt(zombie);
			}
		}
	}
	
	public static void registerZombieBirthEvent(ZombieEvent zombieEvent)
	{
		if(eventZombieBirthList == null)
		{
			eventZombieBirthList = new List<ZombieEvent>();
		}
		
		// The Contains check makes registering the same delegate twice a no-op, so a callback runs
		// once per event.
		if(!eventZombieBirthList.Contains(zombieEvent))
		{
			eventZombieBirthList.Add(zombieEvent);
		}
	}
	
	public static void registerZombieDieEvent(ZombieEvent zombieEvent)
	{
		if(eventZombieDieList == null)
		{
			eventZombieDieList = new List<ZombieEvent>();
		}
		
		if(!eventZombieDieList.Contains(zombieEvent))
		{
			eventZombieDieList.Add(zombieEvent);
		}
	}
}
