using UnityEngine;

public class Umengdata : MonoBehaviour {
    public static void StartLevel(string str)
    {
    }
    public static void FinishLevel(string str)
    {
    }

    public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
    {
    }

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
