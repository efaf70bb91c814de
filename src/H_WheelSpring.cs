/*
 * Keeps a wheel at its starting world height as a ground line while its parent moves, letting it
 * hang below its mount by up to maxOffset before it lifts with the body.
 */
using UnityEngine;

public class H_WheelSpring : MonoBehaviour {

    public Transform wheel;

    private float wheelRadius;

    public float maxOffset = 0.15f;

    public void reset() {
        wheel.localPosition = new Vector3(0, 0, 0);
    }

    void Start() {
        // The wheel's world height at start is used as the ground line it is snapped to.
        wheelRadius = wheel.position.y;
    }

    void Update() {
        if (wheel.position.y < wheelRadius) {
            wheel.position = new Vector3(wheel.position.x, wheelRadius, wheel.position.z);
            wheel.localPosition = new Vector3(0, wheel.localPosition.y, 0);
        } else {
            // Snapping stops once the local drop reaches -maxOffset, so the wheel then follows its
            // parent instead.
            if (wheel.localPosition.y > -maxOffset) {
                wheel.position = new Vector3(wheel.position.x, wheelRadius, wheel.position.z);
                wheel.localPosition = new Vector3(0, wheel.localPosition.y, 0);
            }
        }
    }
}
