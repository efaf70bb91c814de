/*
 * Holds a countdown measured in distance travelled. isReady subtracts each movement step and
 * reports when the remainder drops below zero. reset refills it from getNextDistance if one is
 * set, otherwise from the starting distance.
 */
using UnityEngine;

public class DistanceEventObject
{

    public delegate void DistanceEvent();
    public delegate float GetNextDistanceMethod();
    public DistanceEvent onDistance;
    public GetNextDistanceMethod getNextDistance;
    public bool isOnceNotify;
    public float distanceFlag;
    public float originDistance;
    public bool enabled;

    public DistanceEventObject(DistanceEvent _onDistance, float _distance, bool _isOnceNotify)
    {
        enabled = true;
        onDistance = _onDistance;
        distanceFlag = _distance;
        originDistance = distanceFlag;

        isOnceNotify = _isOnceNotify;
    }

    public DistanceEventObject(DistanceEvent _onDistance, float _distance, bool _isOnceNotify, GetNextDistanceMethod _getNextDistance)
    {
        enabled = true;
        onDistance = _onDistance;
        distanceFlag = _distance;
        originDistance = distanceFlag;

        isOnceNotify = _isOnceNotify;
        getNextDistance = _getNextDistance;
    }

    /// <summary>
    /// Keeps subtracting even after passing zero, until reset is called, and a disabled object does
    /// not count down. For example, 10 left minus a step of 12 gives -2 and true.
    /// </summary>
    public bool isReady(float deltaMove)
    {
        if (!enabled)
        {
            return false;
        }

        distanceFlag -= deltaMove;
        return (distanceFlag < 0);
    }

    public void reset()
    {
        if (getNextDistance != null)
        {
            distanceFlag = getNextDistance();
        }
        else
        {
            distanceFlag = originDistance;
        }
    }

}
