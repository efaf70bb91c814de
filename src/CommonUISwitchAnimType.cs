/*
 * Global UI transition kinds: NULL at zero, then BLACK_CURTAIN and UP_DOWN_DOOR.
 */
using UnityEngine;

//全局的UI转场动画类型
public enum CommonUISwitchAnimType 
{
	NULL,
	BLACK_CURTAIN,
	UP_DOWN_DOOR
}
