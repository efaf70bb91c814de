/*
 * Answers queries for live zombies by scanning the in-use objects of every zombie factory and of
 * the bonus factory. It skips objects without a Zombie component and zombies already dead. Range
 * queries compare the squared magnitude of getPos(). Separately, it keeps currentZombies from the
 * birth and death events registered in Start; the death handler removes only non-bonus zombies.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieListGetter : MonoInstance<ZombieListGetter>
{
	   public FactoryZombie[] zombieFactoryList;
	   public FactoryPresetObject bonusZombieFactory;
	   public List<Zombie> currentZombies = new List<Zombie>();

	   /// <summary>
	   /// Each call builds a new array, with factory zombies in factory order first and bonus
	   /// zombies last.
	   /// </summary>
	   public  Zombie[] getAllZombies ()
		{
				
				Zombie current;
				List<Zombie> retList = new List<Zombie> ();
				
				
				
				
				foreach (FactoryZombie entry in zombieFactoryList) {
						for (int i=0; i<entry.usingList.Count; i++) {
								current = entry.usingList [i].GetComponent<Zombie> ();
								if (current != null && !current.hasDead) {
										retList.Add (current);
								}
						}
				}
				for (int i=0; i<bonusZombieFactory.usingList.Count; i++) {
						current = bonusZombieFactory.usingList [i].GetComponent<Zombie> ();
						if (current != null && !current.hasDead) {
								retList.Add (current);
						}
				}

				return retList.ToArray ();
		}
		
		public  Zombie[] getRangeZombies (float distance)
		{
				Zombie current;
				List<Zombie> retList = new List<Zombie> ();
				
				
				foreach (FactoryZombie entry in zombieFactoryList) {

						foreach (GameObject obj in entry.usingList) {
								current = obj.GetComponent<Zombie> ();
								if (current != null && !current.hasDead) {
										// Compares squared values to avoid a square root; for
										// distance 5, only sqrMagnitude below 25 passes, so
										// exactly 5 is excluded.
										if (current.getPos ().sqrMagnitude < distance*distance)
												retList.Add (current);
								}
						}
				}
				for (int i=0; i<bonusZombieFactory.usingList.Count; i++) {
						current = bonusZombieFactory.usingList [i].GetComponent<Zombie> ();
						if (current != null && !current.hasDead) {
								if (current.getPos ().sqrMagnitude < distance*distance)
										retList.Add (current);
						}
				}
				return retList.ToArray ();
		}
		
		public  Zombie[] getVisibleZombies ()
		{
				Zombie current;
				List<Zombie> retList = new List<Zombie> ();
				
				
				foreach (FactoryZombie entry in zombieFactoryList) {

						foreach (GameObject obj in entry.usingList) {
								current = obj.GetComponent<Zombie> ();
								if (current != null && !current.hasDead && current.isVisible) {
										retList.Add (current);
								}
						}
				}
				for (int i=0; i<bonusZombieFactory.usingList.Count; i++) {
						current = bonusZombieFactory.usingList [i].GetComponent<Zombie> ();
						if (current != null && !current.hasDead && current.isVisible) {
								retList.Add (current);
						}
				}
				return retList.ToArray ();
		}

        public void onZombieBirth(Zombie zombie)
        {
            currentZombies.Add(zombie);

        }
        public void onZombieDie(Zombie zombie)
        {
            if (!zombie.isBonusZombie)
            {
                currentZombies.Remove(zombie);

            }

        }

       public void reset()
        {
            currentZombies.Clear();
        }

       /// <summary>
       /// Selection sort in place, nearest first by getPos().sqrMagnitude; empty and one-element
       /// arrays are left unchanged.
       /// </summary>
       public void sortZombiesByDistance(Zombie[] zombies)
        {
            for (int i = 0; i < zombies.Length - 1; i++)
            {
                int minIndex = i;
                for (int j = i + 1; j < zombies.Length; j++)
                {
                    // Strict comparison, so among equal distances the earliest remaining one is
                    // picked.
                    if (zombies[minIndex].getPos().sqrMagnitude > zombies[j].getPos().sqrMagnitude)
                    {
                        minIndex = j;

                    }

                }
                if (minIndex != i)
                {
                    Zombie temp = zombies[i];
                    zombies[i] = zombies[minIndex];
                    zombies[minIndex] = temp;

                }
            }
        }

       void Start()
       {
           EventManager.registerZombieBirthEvent(new EventManager.ZombieEvent(onZombieBirth));
           EventManager.registerZombieDieEvent(new EventManager.ZombieEvent(onZombieDie));
       }
}
