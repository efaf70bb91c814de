/*
 * Exposes a holder transform set in the inspector for other scripts.
 */
using UnityEngine;

public class P_WeaponHolderPointGetter : MonoBehaviour
{
	public Transform holderPoint;
}
