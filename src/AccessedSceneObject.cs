/*
 * Gives a scene object a hit-point pool that gun shots and explosions drain. Each hit flashes the
 * object and may spawn an effect; when the pool empties, it spawns an optional replacement and
 * returns itself to the factory. healthFlag is the live pool: Start and reset refill it from
 * health, and the positive check on each hit makes the over step run once per refill. explosion
 * lets a subclass damage everything nearby, calling the onInternalKillOther hook before each
 * victim takes damage.
 */
using UnityEngine;

public class AccessedSceneObject : CollideObject {

    public int health;
    public float damageRange = 3.0f;
    public float damage = 10.0f;
    public ObjectType overCreateType;
    public ObjectFlash flash;
    public float aimWidth = 0.5f;
    public float aimHeight = 1.0f;

    /// <summary>
    /// Remaining health; once at or below zero, further hits are ignored until reset refills it.
    /// </summary>
    protected float healthFlag;

    protected void explosion() {
        Vector3 pos = transform.position;
        Collider[] explodedObj = Physics.OverlapSphere(pos, damageRange);
        for (int i=0; i<explodedObj.Length; ++i) {
            CollideObject collideObj = explodedObj[i].GetComponent<CollideObject>();
            if (collideObj != null) {
                onInternalKillOther(collideObj);
                // Push direction runs from the blast centre to the victim, and damage is scaled by
                // Rocket.calcDamageFacotr using the victim's place within damageRange.
                collideObj.onExplosion(collideObj.transform.position - pos, damage * Rocket.calcDamageFacotr(pos, collideObj, damageRange));
            }
        }

        // Squared distance from the world origin is compared with 20*20 to avoid a square root;
        // blasts farther than 20 units pass true to shakeExplode.
        if (pos.sqrMagnitude < 20 * 20) {
            MonoInstance<CameraController>.instance.shakeExplode(false);
        }
        else {
            MonoInstance<CameraController>.instance.shakeExplode(true);
        }
        MonoInstance<AudioController>.instance.play(AudioType.EXPLODE);
    }

    public override void onExplosion(Vector3 velocity, float damage) {
        if (healthFlag > 0) {
            healthFlag -= damage;
            if (healthFlag <= 0) {
                onInternalOver();
            }
            else {
                // Explosion hits pass NULL_START, so only the flash plays and no effect object is
                // spawned.
                onInternalHited(ObjectType.NULL_START, transform.position);
            }
        }
    }

    protected virtual void onInternalHited(ObjectType effectType, Vector3 point) {
        if (effectType != ObjectType.NULL_START) {
            MonoInstance<FactoryController>.instance.create(effectType, point);
        }
        if (flash != null) {
            flash.startFlash();
        }
    }

    protected virtual void onInternalKillOther(CollideObject co) {
    }

    protected virtual void onInternalOver() {
        if (overCreateType != ObjectType.NULL_START) {
            MonoInstance<FactoryController>.instance.create(overCreateType, transform.position);
        }
        MonoInstance<FactoryController>.instance.recycle(type, gameObject);
    }

    public override void onShoot(Vector3 point, float damage) {
        if (healthFlag > 0) {
            healthFlag -= damage;
            if (healthFlag <= 0) {
                onInternalOver();
            }
            else {
                onInternalHited(particleType, point);
            }
        }
    }

    public override void reset() {
        healthFlag = health;
    }

	void Start () {
        healthFlag = health;
    }
}
