/*
 * Plays lists of Animation clips on a timer, where each entry is an animation, a clip name and a
 * delay. The owner calls update each frame; it counts delays down, starts clips, and removes
 * entries once their clip has finished, firing the optional start and all-ended callbacks. The
 * three lists are parallel and must stay the same length.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationHelper {

    public delegate void OnAimationStart(AnimationState anim);

    public delegate void OnAnimationAllEnd();

    private List<Animation> animQueue;
    private List<string> animNameQueue;
    private List<float> timeDelayList;
    private OnAimationStart onAnimStart = null;
    private OnAnimationAllEnd onAnimAllEnd = null;
    private bool isAnim;

    public AnimationHelper() {
        animQueue = new List<Animation>();
        animNameQueue = new List<string>();
        timeDelayList = new List<float>();
    }

    public AnimationHelper(OnAimationStart _onAnimStart, OnAnimationAllEnd _onAnimAllEnd) {
        animQueue = new List<Animation>();
        animNameQueue = new List<string>();
        timeDelayList = new List<float>();

        onAnimStart = _onAnimStart;
        onAnimAllEnd = _onAnimAllEnd;
    }

    /// <summary>
    /// Appends to the current queue without starting playback; the three lists need at least
    /// addAnimQueue.Count entries.
    /// </summary>
    public void addPlayAnimQueue(List<Animation> addAnimQueue, List<string> addAnimNameQueue, List<float> addTimeDelayList) {
        for (int i = 0; i < addAnimQueue.Count; ++i) {
            animQueue.Add(addAnimQueue[i]);
            animNameQueue.Add(addAnimNameQueue[i]);
            timeDelayList.Add(addTimeDelayList[i]);
        }
    }

    public void clear() {
        animQueue.Clear();
        animNameQueue.Clear();
        timeDelayList.Clear();
        isAnim = false;
    }

    public float playAnimQueue(List<Animation> _animQueue, List<string> _animNameQueue) {
        // The caller's lists are kept by reference, so update's removals change them too.
        animQueue = _animQueue;
        animNameQueue = _animNameQueue;
        isAnim = true;

        timeDelayList.Clear();

        float allTime = 0f;

        timeDelayList.Add(0);
        // Each clip starts when the previous one ends: lengths 1.0, 0.5 and 2.0 give delays 0, 1.0
        // and 1.5 and a return value of 3.5. The queue needs at least one entry.
        for (int i = 1; i < animQueue.Count; ++i) {
            allTime += animQueue[i - 1][animNameQueue[i - 1]].length;
            timeDelayList.Add(allTime);

            if (GameController.isLog) {
                Debug.Log("delay:" + allTime);
            }
        }

        int lastIndex = animQueue.Count - 1;
        return allTime + animQueue[lastIndex][animNameQueue[lastIndex]].length;
    }

    public void playAnimQueue(List<Animation> _animQueue, List<string> _animNameQueue, List<float> _timeDelayList) {
        animQueue = _animQueue;
        animNameQueue = _animNameQueue;
        timeDelayList = _timeDelayList;
        isAnim = true;
    }

    public void update(float deltaTime) {
        if (isAnim) {
            // Walks backwards so that RemoveAt does not shift an unvisited entry.
            for (int i = animQueue.Count - 1; i >= 0; --i) {
                //有动画正在播放，当前这个动画已经播放完毕
                if (timeDelayList[i] < 0) {
                    if (animQueue[i].IsPlaying(animNameQueue[i]) == false) {
                        animQueue.RemoveAt(i);
                        animNameQueue.RemoveAt(i);
                        timeDelayList.RemoveAt(i);
                        if (animQueue.Count == 0) {
                            isAnim = false;
                            if (onAnimAllEnd != null) {
                                onAnimAllEnd();
                            }
                        }
                    }
                }
                else {
                    timeDelayList[i] -= deltaTime;
                    if (timeDelayList[i] < 0) {
                        // -1 marks the clip as started, so later frames only wait for it to stop
                        // playing.
                        timeDelayList[i] = -1;
                        animQueue[i].Play(animNameQueue[i]);
                        if (onAnimStart != null) {
                            onAnimStart(animQueue[i][animNameQueue[i]]);
                        }
                    }
                }
            }
        }
    }
}
