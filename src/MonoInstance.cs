/*
 * Base class for single-instance components: the static field is separate for each T. It is filled
 * in Awake or lazily by GetInstance via FindObjectOfType, and cleared in OnDestroy by the owning
 * object.
 */
using UnityEngine;

public class MonoInstance<T> : MonoBehaviour where T : MonoInstance<T>
{
    public static T instance;

    //===========================

    public void Awake()
    {
        if (instance != null && instance != this)
        {
            Debug.LogWarning(instance.name + " instance should be singleton!");
        }
        else
        {
            instance = FindObjectOfType(typeof(T)) as T;
        }
    }

    public static T GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType(typeof(T)) as T;
        }
        return instance;
    }

    public void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

}
