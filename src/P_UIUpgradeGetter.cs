/*
 * Holds the upgrade screen's scene references, assigned in the inspector, which P_UIUpgrade reads
 * to drive rows, buttons, labels and stars.
 */
using UnityEngine;

public class P_UIUpgradeGetter : MonoBehaviour
{
	public P_UIUpgradeItem[] upgradeItems;

	public GameObject[] btUpgradeList;

	public GameObject ojPropertyBar;

	public GameObject btLast;

	public GameObject btNext;

	public GameObject btUnlock;

	public GameObject ojName;

	public UILabel txtName;

	public GameObject ojBuy;

	public UILabel txtPrice;

	public GameObject btBuy;

	public UISprite imgBuyBack;

	public GameObject ojDescribe;

	public UISprite[] imgStarsPower;

	public UISprite[] imgStarsRange;
}
