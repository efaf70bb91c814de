/*
 * Hides UC_OBJ if it is set, then loads scene index 1 after a short delay.
 */
using UnityEngine;
using System.Collections;

public class LoadingFirst : MonoBehaviour
{
	
	public GameObject UC_OBJ ;
	// Use this for initialization
	void Start ()
	{
		if(UC_OBJ != null)
			UC_OBJ.SetActive(false);
		
		StartCoroutine(LoadingMenu());
	}
	
	IEnumerator LoadingMenu()
	{
		// The 0.1 s wait lets this scene render once before the load.
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevel(1);
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
