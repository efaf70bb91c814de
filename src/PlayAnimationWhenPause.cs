/*
 * Advances legacy AnimationStates by hand with Time.realtimeSinceStartup, so they keep playing
 * while Time.timeScale is zero. Three parallel lists hold, at the same index, the state, its
 * remaining time and an optional end callback; every add and remove touches all three together to
 * keep them aligned. Update moves each state forward by the real elapsed time. Once-only
 * animations finish when their remaining time drops below zero. Looping and ping-pong ones run
 * until stopAnimation is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayAnimationWhenPause : MonoBehaviour {
    private static PlayAnimationWhenPause _instance;
    public static PlayAnimationWhenPause instance
    {
        get
        {
            if (_instance == null)
            {
                Debug.LogError("PlayAnimationWhenPause instance is null, please assgin it to a gameobject");
            }
            return _instance;
        }
    }

    public delegate void AnimtionEndMethod(AnimationState anim);

    private List<AnimationState> animList = new List<AnimationState>();
    private List<float> animTimeFlagList = new List<float>(); //the time to end the anim or anim endMethod    
    private List<AnimtionEndMethod> animEndDelegateList = new List<AnimtionEndMethod>(); 

    private float lastRealTime;

    /// <summary>
    /// A duplicate only logs an error and does not replace the existing instance; its own lists are
    /// still updated by its Update.
    /// </summary>
    void Awake()
    {
        if (_instance != null)
        {
            Debug.LogError("PlayAnimationWhenPause should be singleton");
            return;
        }
        _instance = this;
    }
	
	void Update () {
        float addTime = Time.realtimeSinceStartup - lastRealTime;
        lastRealTime = Time.realtimeSinceStartup;
        // Iterates backwards so that RemoveAt does not shift entries that have not been visited
        // yet.
        for (int i = animList.Count - 1; i >= 0; i--)
        {
            // Removal happens one Update after the remaining time goes negative. For example,
            // length 2 and time 0.5 gives 1.5 seconds, and the end fires on the first frame after
            // 1.5 real seconds have been added.
            if (animTimeFlagList[i] < 0 && !isContinuousAnim(animList[i]))
            {
                onAnimEnd(animList[i], animEndDelegateList[i]);
                animList.RemoveAt(i);
                animEndDelegateList.RemoveAt(i);
                animTimeFlagList.RemoveAt(i);
                continue;
            }
            AnimationState anim = animList[i];
            anim.time += addTime;
            animTimeFlagList[i] -= addTime;
        }
	}

    public void playAnimation(AnimationState anim)
    {
        if (playAnimImp(anim))
        {
            // The remaining time counts from the state's current time, so a partly played
            // animation ends sooner.
            animTimeFlagList.Add(anim.length - anim.time);
            animEndDelegateList.Add(null);
        }
    }

    public void playAnimation(AnimationState anim, AnimtionEndMethod method)
    {
        if (playAnimImp(anim))
        {
            animTimeFlagList.Add(anim.length - anim.time);
            animEndDelegateList.Add(method);
        }
    }

    /// <summary>
    /// An animation already in the list is refused, so a second play call neither restarts it nor
    /// registers its callback.
    /// </summary>
    private bool playAnimImp(AnimationState anim)
    {     
        if (animList.Contains(anim))
        {
            return false;
        }
        else
        {
            anim.enabled = true;
            anim.weight = 1; // change weight to avoid bug on start
            animList.Add(anim);
            return true;
        }
    }

    public void stopAnimation(AnimationState anim)
    {
        for (int i = 0; i < animList.Count; i++)
        {
            if (animList[i] == anim)
            {
                onAnimEnd(animList[i], animEndDelegateList[i]);
                animList.RemoveAt(i);
                animEndDelegateList.RemoveAt(i);
                animTimeFlagList.RemoveAt(i);
                break;
            }
        }
    }

    private bool isContinuousAnim(AnimationState anim)
    {
        return anim.wrapMode == WrapMode.Loop || anim.wrapMode == WrapMode.PingPong; //is continuoue anim
    }

    void OnDestroy()
    {
        if (_instance == this) _instance = null;
    }

    /// <summary>
    /// Rewinds, disables and zeroes the weight before calling the callback, so the callback sees
    /// the state already reset.
    /// </summary>
    private void onAnimEnd(AnimationState anim, AnimtionEndMethod endMetod)
    {        
        anim.time = 0;
        anim.enabled = false;
        anim.weight = 0; // make it transparent
        if (endMetod != null)
        {
            endMetod(anim);
        }
    }
}
