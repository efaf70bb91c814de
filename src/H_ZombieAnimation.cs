/*
 * Wraps the zombie's legacy Animation component. Each method picks one named clip, records it in
 * currentAnim and crossfades to it, or plays it, with fixed fade, speed or start time. States can
 * then ask whether that clip is still playing and how long it lasts at its set speed.
 */
using UnityEngine;

public class H_ZombieAnimation : MonoBehaviour {

    /// <summary>
    /// Seconds used for every crossfade between clips.
    /// </summary>
    private const float CROSS_FADE_TIME = 0.1f;

    public Animation animationHolder;

    /// <summary>
    /// Name of the clip last started here; isCurrentPlaying() and reset() set it back to null.
    /// </summary>
    public string currentAnim;

    public void catchCar() {

        currentAnim = ZombieAnimationNames.H_CATCH;

        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);


    }

    public void catchIdle() {

        currentAnim = ZombieAnimationNames.H_CATCH_IDLE;

        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);

        // A random start phase keeps several clinging zombies from idling in step.
        animationHolder[currentAnim].normalizedTime = Random.Range(0, 1f);

    }

    public void collsionCar() {

        currentAnim = ZombieAnimationNames.H_COLLISON_CAR;

        // Starts at the clip's midpoint at half speed, with no crossfade.
        animationHolder.Play(currentAnim);
        animationHolder[currentAnim].normalizedTime = 0.5f;
        animationHolder[currentAnim].speed = 0.5f;

    }

    public void getBullet() {

        currentAnim = ZombieAnimationNames.GET_BULLET;

        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);


    }

    /// <summary>
    /// Returns -1 when no clip is tracked; otherwise returns the length divided by speed, e.g. a 2
    /// s clip at speed 0.5 lasts 4 s.
    /// </summary>
    public float getCurrentLength() {
        if (currentAnim == null) {
            return -1;
        } else {
            AnimationState s = animationHolder[currentAnim];
            return s.length / s.speed;
        }
    }

    /// <summary>
    /// Once the tracked clip stops, currentAnim is cleared, so later calls return false and
    /// getCurrentLength() returns -1.
    /// </summary>
    public bool isCurrentPlaying() {
        if (currentAnim != null) {
            if (animationHolder.IsPlaying(currentAnim)) {
                return true;
            } else {
                currentAnim = null;
            }
        }
        return false;
    }

    public void jump() {

        currentAnim = ZombieAnimationNames.H_JUMP;
        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);

    }

    public void reset() {
        animationHolder.Stop();
        currentAnim = null;
    }

    public void rub(bool isLeft) {

        if (isLeft) {
            currentAnim = ZombieAnimationNames.H_RUB_LEFT;
        } else {
            currentAnim = ZombieAnimationNames.H_RUB_RIGHT;
        }

        // Speed is set on the clip state before the crossfade, so the rub plays at half speed from
        // its first frame.
        animationHolder[currentAnim].speed = 0.5f;
        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);

    }

    public void rubDie(bool isLeft) {
        if (isLeft) {
            currentAnim = ZombieAnimationNames.H_RUB_DIE_LEFT;
        } else {
            currentAnim = ZombieAnimationNames.H_RUB_DIE_RIGHT;
        }

        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);
    }

    public void shake() {

        currentAnim = ZombieAnimationNames.H_SHAKE;
        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);

    }

    public void shootDie() {
        currentAnim = ZombieAnimationNames.H_SHOOT_DIE;
        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);
    }

    public void standIdle() {

        currentAnim = ZombieAnimationNames.H_STAND_IDLE;
        animationHolder.CrossFade(ZombieAnimationNames.H_STAND_IDLE, CROSS_FADE_TIME);
        // The standing idle plays at 0.3 speed.
        animationHolder[currentAnim].speed = 0.3f;

    }

    void Start() {

    }

    public void throwDie() {
        // Uses the same clip as shootDie.
        currentAnim = ZombieAnimationNames.H_SHOOT_DIE;
        animationHolder.CrossFade(currentAnim, CROSS_FADE_TIME);
    }

    void Update() {

    }
}
