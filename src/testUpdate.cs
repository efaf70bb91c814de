/*
 * Stress test: the first instance to start clones its GameObject 1000 times, and every object
 * counts to 200 each frame.
 */
using UnityEngine;

public class testUpdate : CollideObject{
    /// <summary>
    /// Static, so clones see it already true in their Start and never spawn clones of their own.
    /// </summary>
    static bool hasInit = false;
	void Start(){
        if (!hasInit)
        {
            hasInit = true;
            for (int i = 0; i < 1000; i++)
            {
                Instantiate(gameObject);
            }
        }
	}

    int count = 0;
    void dosth()
    {
        for (int i = 0; i < 200;i++ )
        {
            count++;
        }
    }

	void Update(){
        dosth();
    }
}
