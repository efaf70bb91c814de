/*
 * Holds the skip label that UICarIn fills in when shown.
 */
using UnityEngine;

public class UICarInGetter : MonoBehaviour {
	public UILabel txtSkip;
}
