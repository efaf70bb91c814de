/*
 * Hides the renderer, or shows it scaled to range*2 so a unit-sized mesh spans the range's
 * diameter.
 */
using UnityEngine;

public class AttackRange : MonoInstance<AttackRange> {

    public void hide() {
        renderer.enabled = false;
    }

    public void show(float range) {
        renderer.enabled = true;
        transform.localScale = Vector3.one * range * 2;
    }

    void Start () {

    }
}
