/*
 * Moves a driving-mode bullet toward a hit point. shoot stores the target zombie and the start
 * position and turns the bullet to face it. Update then steps the bullet toward a fixed local
 * point each frame. Once the bullet passes that point, it damages the zombie with H_Gun's
 * property_damage and goes back to H_Gun.
 */
using UnityEngine;

public class H_Bullet : MonoBehaviour
{
    public H_Zombie targetZombie;
    public float speed = 100f;
    public float distanceToAlive;
    public float timeToAlive;
    public float distanceFlag;
    public float timeFlag;
    
    public Vector3 startLocalPos;
    public Vector3 direction;
    /// <summary>
    /// A fixed point in parent-local space that the bullet always flies to; the zombie's position
    /// only sets the orientation.
    /// </summary>
    private Vector3 targetLocalPos = new Vector3(0, 1f, 0);

    public void reset()
    {
        distanceFlag = 0;
        timeFlag = 0;
    }

    public void shoot(H_Zombie zombie)
    {
        targetZombie = zombie;
        startLocalPos = transform.localPosition;
        Vector3 diection1 = zombie.transform.position - transform.position;
        Vector3 normalDir = diection1.normalized;
        Vector3 direction2 = Camera.main.transform.position - transform.position;
        Vector3 normalDir2 = direction2.normalized;
        Vector3 cross = Vector3.Cross(normalDir, normalDir2);
        // Two cross products give an up vector perpendicular to the flight line and tilted toward
        // the camera.
        cross = Vector3.Cross(normalDir, -cross);
        transform.rotation = Quaternion.LookRotation(normalDir, cross);
    }

    private void Update()
    {
        if (targetZombie != null)
        {
            Vector3 directionL = targetLocalPos - transform.localPosition;
            direction = directionL.normalized;
            transform.localPosition += direction * speed * Time.deltaTime;

            // The dot product turns negative once the bullet crosses the plane through the target
            // point, so overshooting within one frame still counts as a hit.
            if (Vector3.Dot(startLocalPos - targetLocalPos, transform.localPosition - targetLocalPos) < 0)
            {
                targetZombie.onShoot(MonoInstance<H_Gun>.instance.property_damage);
                MonoInstance<H_Gun>.instance.recycleBullet(this);
            }
        }
    }
}
