/*
 * Copies the renderer's camera visibility into the linked zombie's isVisible flag.
 */
using UnityEngine;

public class ZombieVisible : MonoBehaviour {

    public Zombie zombie;

    void OnBecameInvisible()
    {
        zombie.isVisible = false;
    }

    void OnBecameVisible()
    {
        zombie.isVisible = true;
    }

}
