/*
 * Zombie whose death, after the base handling, adds healthAdd health to the Car.
 */
using UnityEngine;

public class ZombieDoctor : Zombie
{
    public float healthAdd = 20;

    public override void onInternalDie()
    {
        base.onInternalDie();
        MonoInstance<Car>.instance.addHealth(healthAdd);
    }
}
