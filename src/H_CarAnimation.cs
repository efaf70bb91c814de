/*
 * Plays the car body's own clips: the sway when a zombie lands on one side, and the small shake
 * when the car ploughs through a road block at nitro speed. isCurrentPlaying tells the car states
 * when the clip has ended, in the manner of H_ZombieAnimation.
 */
using UnityEngine;

public class H_CarAnimation : MonoBehaviour {

	public const string ZOMBIE_CATCH_LEFT = "car_catch_left";
	public const string ZOMBIE_CATCH_RIGHT = "car_catch_right";
	public const string LITTLE_SHAKE_LEFT = "car_shake_left";
	public const string LITTLE_SHAKE_RIGHT = "car_shake_right";

	public Animation animationHolder;

	public string currentAnim;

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

	public void littleShake(bool isLeft) {
		if (isLeft) {
			currentAnim = LITTLE_SHAKE_LEFT;
		} else {
			currentAnim = LITTLE_SHAKE_RIGHT;
		}
		animationHolder.Stop();
		animationHolder.Play(currentAnim);
	}

	public void reset() {
		animationHolder.Stop();
		currentAnim = null;
	}

	public void zombieCatch(bool isLeft) {
		if (isLeft) {
			currentAnim = ZOMBIE_CATCH_LEFT;
		} else {
			currentAnim = ZOMBIE_CATCH_RIGHT;
		}
		animationHolder.Stop();
		animationHolder.Play(currentAnim);
	}
}
