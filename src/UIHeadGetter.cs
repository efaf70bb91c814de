/*
 * Holds the top bar's store and back buttons and its coin label, for use by UIHead.
 */
using UnityEngine;

public class UIHeadGetter : MonoBehaviour {
	public GameObject btStore;
	public GameObject btBack;
	public UILabel txtCoins;
}
