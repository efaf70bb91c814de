/*
 * Holds the scene references for the main menu: its buttons, the endless hint, the settings/rate
 * object and the countdown label.
 */
using UnityEngine;

public class UIMainMenuGetter : MonoBehaviour
{
    public MyButton btEndlessMode;
    public MyButton btMoreGames;
    public MyButton btRate;
    public MyButton btSetting;
    public MyButton btStoryMode;
    public MyButton btTimeLimitedOffer;
    public GameObject ojEndlessHint;
    public GameObject ojSetting_Rate;
    public GUIText txtTimeRemain;
}
