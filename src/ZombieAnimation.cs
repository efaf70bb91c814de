/*
 * Drives one zombie's legacy Animation component, picking clips from ZombieAnimationNames and
 * scaling their speed from the Zombie's stats. Most methods store the chosen clip in
 * currentAnimName and cross-fade to it. getCurrentLength and isCurrentPlaying read that same clip
 * so callers can time an action against it. The walk clip is tracked separately in
 * currentWalkName: reset picks it, blendWalk mixes it in, and stopWalk fades it out when another
 * action starts. Several methods use fixed first array entries for L3 zombies instead of random
 * picks.
 */
using System;
using UnityEngine;

public class ZombieAnimation : MonoBehaviour
{
	public Zombie zombie;

	public Animation zombieAnimHolder;

	public string currentAnimName;

	public string currentWalkName;

	public float walkAnimSpeedFactor = 1f;

	public float runAnimSpeedFactor = 1f;

	public AnimationState angry()
	{
		if (this.zombie.type == ObjectType.ZOMBIE_L3)
		{
			this.currentAnimName = ZombieAnimationNames.ANGRY;
			this.zombieAnimHolder[this.currentAnimName].speed = 0.7f;
		}
		else
		{
			// Non-L3 zombies show anger with a random idle clip.
			this.currentAnimName = ZombieAnimationNames.IDLE;
		}
		this.zombieAnimHolder.CrossFade(this.currentAnimName);
		return this.zombieAnimHolder[this.currentAnimName];
	}

	private void Awake()
	{
		if (this.zombie == null)
		{
			this.zombie = base.GetComponent<Zombie>();
		}
		// Non-bonus zombies put walk clips on layer -1, so they sit beneath other clips; L3
		// zombies only use the first walk clip.
		if (!this.zombie.isBonusZombie)
		{
			if (this.isL3Zombie())
			{
				this.zombieAnimHolder[ZombieAnimationNames.WALKs[0]].layer = -1;
			}
			else
			{
				for (int i = 0; i < ZombieAnimationNames.WALKs.Length; i++)
				{
					this.zombieAnimHolder[ZombieAnimationNames.WALKs[i]].layer = -1;
				}
			}
		}
		// The attack rate is taken as the length of the first attack clip.
		this.zombie.property_attackRate = this.zombieAnimHolder[ZombieAnimationNames.ATTACKs[0]].length;
	}

	public AnimationState blendAttack()
	{
		this.currentAnimName = ZombieAnimationNames.ATTACK;
		this.zombieAnimHolder.CrossFade(this.currentAnimName);
		this.stopWalk();
		return this.zombieAnimHolder[this.currentAnimName];
	}

	public void blendDizzy()
	{
		this.stopAnim();
	}

	public AnimationState blendIdle()
	{
		this.currentAnimName = ZombieAnimationNames.IDLE;
		this.zombieAnimHolder.CrossFade(this.currentAnimName);
		return this.zombieAnimHolder[this.currentAnimName];
	}

	public void blendRun()
	{
		this.stopWalk();
		if (this.zombie.type == ObjectType.ZOMBIE_L3)
		{
			this.currentAnimName = this.currentWalkName;
		}
		else
		{
			this.currentAnimName = ZombieAnimationNames.RUN;
		}
		this.zombieAnimHolder.CrossFade(this.currentAnimName);
		// A random start phase keeps zombies in a crowd out of step.
		this.zombieAnimHolder[this.currentAnimName].normalizedTime = UnityEngine.Random.Range(0f, 1f);
		if (this.zombie.type == ObjectType.ZOMBIE_L3)
		{
			// L3 zombies run by speeding up their walk clip 2x; other zombies play the run clip at
			// 3x property_speed times the factor.
			this.zombieAnimHolder[this.currentAnimName].speed = this.zombie.property_speed * this.walkAnimSpeedFactor * 2f;
		}
		else
		{
			this.zombieAnimHolder[this.currentAnimName].speed = this.zombie.property_speed * this.runAnimSpeedFactor * 3f;
		}
	}

	public void blendSelfExplode()
	{
		this.currentAnimName = ZombieAnimationNames.ANGRY;
		this.zombieAnimHolder[this.currentAnimName].speed = 0.4f;
		this.zombieAnimHolder.CrossFade(this.currentAnimName);
		this.stopWalk();
	}

	public void blendWalk()
	{
		this.currentAnimName = this.currentWalkName;
		// Blend mixes walk in without fading out the other clips, unlike CrossFade.
		this.zombieAnimHolder.Blend(this.currentAnimName);
		this.zombieAnimHolder[this.currentWalkName].normalizedTime = UnityEngine.Random.Range(0f, 1f);
		this.zombieAnimHolder[this.currentWalkName].speed = this.zombie.property_speed * this.walkAnimSpeedFactor;
	}

	public void die()
	{
		if (this.isL3Zombie())
		{
			this.currentAnimName = ZombieAnimationNames.DIEs[0];
			this.zombieAnimHolder[this.currentAnimName].speed = 0.3f;
		}
		else
		{
			this.currentAnimName = ZombieAnimationNames.DIE;
		}
		this.zombieAnimHolder.CrossFade(this.currentAnimName, 0.1f);
		this.stopWalk();
	}

	public void getBullet()
	{
		if (this.isL3Zombie())
		{
			this.currentAnimName = ZombieAnimationNames.GET_BULLETs[0];
		}
		else
		{
			this.currentAnimName = ZombieAnimationNames.GET_BULLET;
		}
		this.zombieAnimHolder.CrossFade(this.currentAnimName);
	}

	public float getCurrentLength()
	{
		if (this.currentAnimName == null)
		{
			return -1f;
		}
		AnimationState animationState = this.zombieAnimHolder[this.currentAnimName];
		// Real duration is length divided by speed; for example, a 2 s clip at speed 0.4 lasts 5
		// s. Returns -1 when no clip is current.
		return animationState.length / animationState.speed;
	}

	public bool isCurrentPlaying()
	{
		if (this.currentAnimName != null)
		{
			if (this.zombieAnimHolder.IsPlaying(this.currentAnimName))
			{
				return true;
			}
			// Clears the name once the clip stops, so later getCurrentLength calls return -1.
			this.currentAnimName = null;
		}
		return false;
	}

	private bool isL3Zombie()
	{
		return this.zombie != null && this.zombie.type == ObjectType.ZOMBIE_L3;
	}

	public void reset()
	{
		if (this.isL3Zombie())
		{
			this.currentWalkName = ZombieAnimationNames.WALKs[0];
		}
		else
		{
			// For non-L3 zombies, WALK picks one of three walk clips at random for this life.
			this.currentWalkName = ZombieAnimationNames.WALK;
		}
		this.zombieAnimHolder.Stop();
	}

	public void stopAnim()
	{
		this.zombieAnimHolder.Stop();
	}

	private void stopWalk()
	{
		// Weight 0 fades the walk clip out.
		this.zombieAnimHolder.Blend(this.currentWalkName, 0f);
	}
}
