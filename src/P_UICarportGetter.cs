/*
 * Inspector references for the carport panel: the play button, the three upgrade buttons, and for
 * each category a badge object and a count label that P_UICarport fills.
 */
using UnityEngine;
/// <summary>
/// The elements in the carport UI.
/// </summary>
public class P_UICarportGetter : MonoBehaviour {

    public GameObject btPlay;
    public GameObject btUpgradeCar;
    public GameObject btUpgradeGun;
    public GameObject btUpgradeRocket;
    public GameObject ojCanBuyNum_Car;
    public GameObject ojCanBuyNum_Gun;
    public GameObject ojCanBuyNum_Rocket;
    public UILabel txtCanBuyNum_Car;
    public UILabel txtCanBuyNum_Gun;
    public UILabel txtCanBuyNum_Rocket;
}
