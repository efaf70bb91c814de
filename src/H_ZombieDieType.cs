using UnityEngine;

public enum H_ZombieDieType
{
	CAR_COLLIDE = 0,	//以正常的速度撞到僵尸致死
	RUB,	//摩擦僵尸致死
	CRASH_THROW,			//撞飞僵尸
	SHOOT,					//射击
	SPEED_UP_THROW		//直接加速撞飞
}
