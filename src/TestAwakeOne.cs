/*
 * Test component that sets a static instance in Awake and, in Start, calls DebugInfo on
 * TestAwakeTwo's instance.
 */
using UnityEngine;

public class TestAwakeOne : MonoBehaviour
{
	private static TestAwakeOne _instance;

	public static TestAwakeOne GetInstance()
	{
		return _instance;	
	}
	
	void Awake()
	{
		_instance = this;
	}
	
	void Start () 
	{
		TestAwakeTwo.GetInstance().DebugInfo();
	}
	
	void Update () 
	{
	}

	public void DebugInfo()
	{
		Debug.Log ("TestAwakeOne/////////////////////////");
	}
}
