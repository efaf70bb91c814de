/*
 * Gender values: None at -1, Male at zero, Female at one.
 */
using UnityEngine;

public enum VungleGender
{
	None=-1,
	Male=0,
	Female=1
}
