/*
 * Drives the driving-mode camera. It starts at featureTrans, and after showFeature it eases along
 * curve to its original pose over featureTime. When the car dies, it coasts forward at a constant
 * deceleration until it stops. backToOrigin eases it back, then starts the car driving. LateUpdate
 * separately slides xMoveHolder sideways to follow the car, and the feature and return moves both
 * restart the shared timeFlag.
 */
using UnityEngine;

public class H_CameraController : MonoInstance<H_CameraController>
{
    public AnimationCurve curve;
    public Transform featureTrans;
    public Transform xMoveHolder;

    /// <summary>
    /// Distance over which the camera coasts to a stop after the car dies.
    /// </summary>
    private float slowDownDistance = 50;
    private float accelerate;

    private float timeFlag;

    private float featureTime = 2f;
    private float backToOriginTime = 2f;
    private Vector3 startBackPos;
    private float speed;

    private Quaternion originRotation;


    private bool isShowFeature;
    private bool isCarDie;
    private bool isBack;

    private Vector3 originPos;

    public float deltaFactor = 5;
    
    private void Awake()
    {
        base.Awake();

        originPos = transform.position;
        originRotation = transform.rotation;

        transform.position = featureTrans.position;
        transform.rotation = featureTrans.rotation;
    }

    public void backToOrigin()
    {
        isBack = true;
        startBackPos = transform.position;
        timeFlag = 0;
        isCarDie = false;
    }

    public void LateUpdate()
    {
        // deltaFactor drifts back toward 5, so a larger value written to the public field gives a
        // short burst of faster following.
        deltaFactor = Mathf.Lerp(deltaFactor, 5, Time.deltaTime * 1);
        // Follows 70% of the car's x position; a car at x = 10 pulls the holder toward 7.
        xMoveHolder.localPosition = new Vector3(Mathf.Lerp(xMoveHolder.localPosition.x, MonoInstance<H_Car>.instance.transform.position.x * 0.7f, Time.deltaTime * deltaFactor), 0, 0);
    }

    public void reset()
    {
        // Restores only the position, not the rotation.
        transform.position = originPos;
        isCarDie = false;
    }

    public void showFeature()
    {
        isShowFeature = true;
        timeFlag = 0;
    }

    public void startCarDieMove(float startSpeed)
    {
        isCarDie = true;
        // Deceleration v²/(2d) stops the camera after slowDownDistance. A start speed of 20 gives
        // 400 / 100 = 4, which stops it after about 5 s and 50 units.
        accelerate = startSpeed * startSpeed / (2 * slowDownDistance);
        speed = startSpeed;
    }

    private void Update()
    {
        if (isShowFeature)
        {
            timeFlag += Time.deltaTime;
            if (timeFlag > featureTime)
            {
                isShowFeature = false;
            }

            float factor = curve.Evaluate(timeFlag / featureTime);
            transform.position = Vector3.Lerp(featureTrans.position, originPos, factor);
            transform.rotation = Quaternion.Lerp(featureTrans.rotation, originRotation, factor);
        }
        
        if (isCarDie)
        {
            speed -= Time.deltaTime * accelerate;

            // Speed is clamped at 0 and the coast ends, so the camera never moves backwards.
            if (speed < 0)
            {
                speed = 0;
                isCarDie = false;
            }
            else
            {
                transform.position += Vector3.forward * speed * Time.deltaTime;
            }
        }

        if (isBack)
        {
            timeFlag += Time.deltaTime;
            if (timeFlag > backToOriginTime)
            {
                // On completion the camera snaps exactly to originPos, then tells the car to start
                // driving.
                timeFlag = backToOriginTime;
                isBack = false;
                transform.position = originPos;
                MonoInstance<H_Car>.instance.startDrive();
            }
            else
            {
                transform.position = Vector3.Lerp(startBackPos, originPos, curve.Evaluate(timeFlag / backToOriginTime));
            }
        }
    }
}
