/*
 * Holds the endless-mode screen's buttons and labels, which UIGameMode fills and wires.
 */
using UnityEngine;

public class UIGameModeGetter : MonoBehaviour
{
    public GameObject btEndless_G;
    public GameObject btEndless_H;
    public UILabel txtRecordGunner;
    public UILabel txtRecordHighway;
	
	public UILabel TitleText;
	public UILabel textRecord;
	public GameObject BtStart;
	public GameObject BtBack;

}
