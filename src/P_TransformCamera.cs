/*
 * Drives the carport camera, which orbits cameraHolder at a zoom distance and can fly to and from
 * a close-up feature pose. A four-value state machine runs in Update. NORMAL reads mouse or touch
 * input and eases rotation and zoom toward wanted values. TO_FEATURE and TO_NORMAL blend position,
 * rotation and a blur overlay along an animation curve. FEATURE holds still, apart from the
 * separate toNextFeature glide. Other components push input through updateRotateInput and reset
 * the zoom with updateZoom2Origin.
 */
using UnityEngine;

public class P_TransformCamera : MonoInstance<P_TransformCamera> {
    /// <summary>
    /// NORMAL (0) takes input, FEATURE (1) holds still, and TO_FEATURE (2) and TO_NORMAL (3) are
    /// the timed transitions.
    /// </summary>
    public const int STATE_TO_NORMAL = 3;
    public const int STATE_TO_FEATURE = 2;
    public const int STATE_NORMAL = 0;
    public const int STATE_FEATURE = 1;

    /// <summary>
    /// Cap on the per-frame step, about 1/30 s, so a long frame cannot make easing or transitions
    /// jump.
    /// </summary>
    public const float MAX_DELTA_TIME = 0.03333334f;
    public Transform cameraHolder;
    public float maxUpDownAngle = 45f;
    public float minUpDownAngle;
    public float minDistanceToTarget = 5f;
    public float maxDistanceToTarget = 8f;
    public Vector2 rotateSensitivity = new Vector2(500, 1000);
    public int state;
    
    public AnimationCurve curve;
    public MyCurve curveHelper;

    public Renderer blurMask;
    public Material blurMat;

    public bool isSmoothToNextFeature;
    public float smoothToNextFeatureTimeFlag;

    public Vector3 normalPos;
    public Quaternion normalRotation;
    public Vector3 featurePos;
    public Quaternion featureRotation;
    public float timeFlag;

    float wantedEulerX;

    float targetDistance;
    /// <summary>
    /// Starting zoom distance per car type; car types past the end use the last entry.
    /// </summary>
    float[] startTargetDistanceList = new float[] { 5.5f, 6.5f, 6.7f, 7, 7.5f };
    float curEulerX;
    float curEulerY;
    float preZoomDistance;
    float wantedEulerY;

    public void backToNormal() {
        state = STATE_TO_NORMAL;

        featurePos = transform.position;
        featureRotation = transform.rotation;
        timeFlag = 0;
        isSmoothToNextFeature = false;
    }

    public bool canSwitchView() {
        return (state == STATE_NORMAL || state == STATE_FEATURE);
    }

    void Start() {
        transform.localPosition = new Vector3(0, 0, -maxDistanceToTarget);
        // Car type is clamped into the table: type 7 uses index 4, which is distance 7.
        targetDistance = startTargetDistanceList[Mathf.Clamp(GameController.carType, 0, startTargetDistanceList.Length - 1)];

        wantedEulerX = MathHelper.getFixedAngle(minUpDownAngle);
        wantedEulerY = 0;

        wantedEulerX = cameraHolder.eulerAngles.x;
        wantedEulerY = cameraHolder.eulerAngles.y;

        curEulerX = wantedEulerX;
        curEulerY = wantedEulerY;

        curveHelper = new MyCurve(curve);

        blurMat = blurMask.material;

        float aspect, distan;
        // Sizes the blur quad to fill the main camera's view at the quad's depth.
        MathHelper.calculateClipPlaneSize(Camera.main, blurMask.transform.localPosition.z, out aspect, out distan);
        blurMask.transform.localScale = new Vector3(distan, 0, aspect);
    }

    public void toFeature(Vector3 _featurePos, Quaternion _featureRotation) {
        // The normal pose is recorded only when starting from NORMAL. In any other state, poses
        // and state are left alone; the call only shows the blur mask and stops a toNextFeature
        // glide.
        if (state == STATE_NORMAL) {
            normalPos = transform.position;
            normalRotation = transform.rotation;

            featurePos = _featurePos;
            featureRotation = _featureRotation;

            timeFlag = 0;
            state = STATE_TO_FEATURE;
        }
        blurMask.gameObject.active = true;
        isSmoothToNextFeature = false;
    }

    public void toNextFeature(Vector3 pos, Quaternion q) {
        featurePos = pos;
        featureRotation = q;

        // Lerping by deltaTime each frame closes a fraction of the gap, about 3% at 1/30 s. The
        // glide is dropped after 3 seconds of accumulated time.
        isSmoothToNextFeature = true;
        smoothToNextFeatureTimeFlag = 0;
    }

    void Update() {
        float deltaTime = Time.deltaTime;

        if (deltaTime > MAX_DELTA_TIME) {
            deltaTime = MAX_DELTA_TIME;
        }
        if (isSmoothToNextFeature) {
            smoothToNextFeatureTimeFlag += deltaTime;
            transform.position = Vector3.Lerp(transform.position, featurePos, deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, featureRotation, deltaTime);
            if (smoothToNextFeatureTimeFlag > 3) {
                isSmoothToNextFeature = false;
            }
        }

        // Cases 2 and 3 are listed explicitly, so default handles NORMAL and any unlisted value.
        // Only there is input read and rotation and zoom eased.
        switch (state) {
            case STATE_FEATURE:
                break;

            default:
                if (Application.platform != RuntimePlatform.Android) {
                    if (Input.GetMouseButton(0)) {
                        updateRotateInput(new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")), deltaTime);
                    }
                    updateZoomInput(Input.GetAxis("Mouse ScrollWheel") * 10);
                }
                else {
                    if (Input.touchCount > 0) {
                        if (Input.touchCount == 1) {
                            // Touch movement is scaled by 40 / Screen.width, so the turn depends
                            // on the fraction of screen width swiped rather than on pixels.
                            updateRotateInput((Input.GetTouch(0).deltaPosition) * 40.0f / Screen.width, deltaTime);
                        }
                        else {
                            Touch touch1 = Input.GetTouch(0);
                            Touch touch2 = Input.GetTouch(1);

                            // A finger landing resets the reference spread, so the first pinch
                            // frame does not jump.
                            if (touch1.phase == TouchPhase.Began || touch2.phase == TouchPhase.Began) {
                                preZoomDistance = Vector2.Distance(touch1.position, touch2.position);
                            }
                            else {
                                float _cur = Vector2.Distance(touch1.position, touch2.position);

                                float deltaDis = _cur - preZoomDistance;
                                preZoomDistance = _cur;

                                // The change in spread becomes zoom. With the default 8 - 5 range,
                                // widening by 270 px on a 1080 px tall screen gives 270 * 3 * 2 /
                                // 1080 = 1.5, pulling the target 1.5 units closer.
                                updateZoomInput(deltaDis* (maxDistanceToTarget - minDistanceToTarget) * 2 / Screen.height);
                            }
                        }
                    }
                }
                updateRotate(deltaTime);
                updateZoom(deltaTime);
                break;

            case STATE_TO_FEATURE:
                timeFlag += deltaTime;
                {
                    // timeFlag drives the curve. The transition ends once timeFlag passes 1, so it
                    // lasts just over one second of capped time.
                    float t = curveHelper.evaluate(timeFlag);
                    transform.position = Vector3.Slerp(normalPos, featurePos, t);
                    transform.rotation = Quaternion.Slerp(normalRotation, featureRotation, t);
                    blurMat.color = MathHelper.setAlpha(blurMat.color, Mathf.Lerp(0, 1, t));
                }
                if (timeFlag > 1) {
                    state = STATE_FEATURE;
                }
                break;

            case STATE_TO_NORMAL:
                timeFlag += deltaTime;
                {
                    float t = curveHelper.evaluate(timeFlag);
                    transform.position = Vector3.Slerp(featurePos, normalPos, t);
                    transform.rotation = Quaternion.Slerp(featureRotation, normalRotation, t);
                    blurMat.color = MathHelper.setAlpha(blurMat.color, Mathf.Lerp(1, 0, t));
                }
                if (timeFlag > 1) {
                    state = STATE_NORMAL;
                    blurMask.gameObject.active = false;

                    // Wanted angles snap to the current ones, dropping any rotation input that
                    // piled up while easing was paused.
                    wantedEulerX = curEulerX;
                    wantedEulerY = curEulerY;
                }
                break;
        }
    }

    public void updateRotate(float deltaTime) {
        // Each frame eases by deltaTime * 3 of the remaining gap, which is 10% at 1/30 s.
        curEulerX = Mathf.Lerp(curEulerX, wantedEulerX, deltaTime* 3);
        curEulerY = Mathf.Lerp(curEulerY, wantedEulerY, deltaTime* 3);
        cameraHolder.eulerAngles = new Vector3(curEulerX, curEulerY, 0);
    }

    public void updateRotateInput(Vector2 deltaPos, float deltaTime) {
        wantedEulerX += -deltaPos.y * deltaTime * rotateSensitivity.x;
        wantedEulerY += deltaPos.x * deltaTime * rotateSensitivity.y;

        // Pitch is normalized by getFixedAngle and clamped to minUpDownAngle..maxUpDownAngle, 0 to
        // 45 by default. Yaw is left unbounded.
        wantedEulerX = Mathf.Clamp(MathHelper.getFixedAngle(wantedEulerX), minUpDownAngle, maxUpDownAngle);
    }

    public void updateZoom(float deltaTime) {
        // Current distance is read back from the local z offset; x and y are reset to zero on
        // write.
        float wantedDistance = -transform.localPosition.z;

        wantedDistance = Mathf.Lerp(wantedDistance, targetDistance, deltaTime * 3);

        transform.localPosition = Vector3.forward * -wantedDistance;
    }
	
	public void updateZoom2Origin(int carType){
		targetDistance = startTargetDistanceList[Mathf.Clamp(carType, 0, startTargetDistanceList.Length - 1)];
	}

    public void updateZoomInput(float deltaZoomDistance) {
        // Positive input moves the camera closer, and the result is clamped: 6.5 - 3 = 3.5 becomes
        // 5 with the default minimum.
        targetDistance -= deltaZoomDistance;

        targetDistance = Mathf.Clamp(targetDistance, minDistanceToTarget, maxDistanceToTarget);
    }
}
