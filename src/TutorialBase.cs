using UnityEngine;

public class TutorialBase : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public TutorialType nextTutorial;
}
