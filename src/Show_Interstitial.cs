/*
 * Declares a Unity component that can be attached to a GameObject, but has no fields or behaviour
 * of its own.
 */
using UnityEngine;

public class Show_Interstitial : MonoBehaviour
{

}
