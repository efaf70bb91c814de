/*
 * Counterpart test whose Awake calls TestAwakeOne's DebugInfo, so TestAwakeOne's Awake must
 * already have set its instance.
 */
using UnityEngine;

public class TestAwakeTwo : MonoBehaviour 
{
    private static TestAwakeTwo _instance;

	public static TestAwakeTwo GetInstance()
	{
		return _instance;	
	}
	
	void Awake()
	{
		_instance = this;
		TestAwakeOne.GetInstance ().DebugInfo ();
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}

	public void DebugInfo()
	{
		Debug.Log ("TestAwakeTwo/////////////////////////");
	}
}
