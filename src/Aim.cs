/*
 * Drives the on-screen crosshair: four GUITexture parts spread apart after each shot and ease back
 * to a minimum gap, a separate rocket texture replaces them in rocket mode, and the camera is
 * nudged forward as the gap widens. The gap is a fraction of screen height; resizeAim places the
 * parts in viewport coordinates, while updateGunAimState turns the same gap into a pixel square
 * and recolours the parts when a zombie or an oil, box or landmine object lies under it.
 * setAccuracy fixes the minimum and maximum gaps once per init, and Start caches screen size and
 * the parts' depth before Update uses them.
 */
using UnityEngine;

public class Aim : MonoInstance<Aim> {

    public enum AimState { GUN, ROCKET }

    /// <summary>
    /// Values of state: STAY_STATE holds the gap, LARGE_UP_STATE widens it for 0.1 s after a shot,
    /// SMALL_DOWN_STATE eases it back over backToMinTime.
    /// </summary>
    public const int STAY_STATE = 0;
    public const int LARGE_UP_STATE = 1;
    public const int SMALL_DOWN_STATE = 2;

    public GUITexture aimRocket;
    public Transform[] aimParts;
    public float ratioX2Y;
    public float targetSpace;
    public float currentSpace;
    public int state;
    public float timeFlag;
    public AnimationCurve curveBackToMin;
    public FactoryBase oilFactory;
    public FactoryBase boxFactory;
    public FactoryBase landmineFactory;
    public Color gunAimedColor;
    public Color gunUnaimedColor;

    private Vector2 screenCenter;
    private bool isInit = false;
    private float zPosAim;
    private bool hasFirstAimed = false;
    private float currentMaxSpace;
    private float currentMaxRandomSpace;
    private float backToMinStartSpace;
    private AimState aimState = AimState.GUN;

    private Regulator timeRegulator = new Regulator(0.1f);
    private bool isShow = true;
    private bool isGunAimed = true;
    /// <summary>
    /// Copied from MIN_SPACE when the instance is built, so it holds 1/240 until setAccuracy runs;
    /// Start's later change to MIN_SPACE only affects setAccuracy's clamp.
    /// </summary>
    private float currentMinSpace = MIN_SPACE;
    private float backToMinTime = 0.5f;
    private static float MIN_SPACE = 1 / 240.0f;

    private void aimPartsTextureScale() {
        foreach (Transform aim in aimParts) {
            scaleTexture(aim.guiTexture);
        }
        scaleTexture(aimRocket);
    }

    public void changeMode(AimState newState) {
        if (aimState != newState) {
            aimState = newState;
            // While disabled or hidden only the mode is stored; setVisble(true) applies the
            // matching textures later.
            if (enabled && isShow) {
                switch (aimState) {
                    case AimState.GUN:
                        aimRocket.enabled = false;
                        foreach (Transform aim in aimParts) {
                            aim.guiTexture.enabled = true;
                        }
                        break;
                    case AimState.ROCKET:
                        aimRocket.enabled = true;
                        foreach (Transform aim in aimParts) {
                            aim.guiTexture.enabled = false;
                        }
                        break;
                }
            }
        }
    }

    public Vector3 getAimRandomPos() {
        // Random point in a circle around the screen centre, in pixels, with radius currentSpace/2
        // of screen height; currentSpace 0.05 on a 1080-pixel screen gives up to 27 pixels.
        Vector3 aimScreenPos = screenCenter + Random.insideUnitCircle * currentSpace * 0.5f * Screen.height;
        return aimScreenPos;
    }

    private void getSceneAccessOjectsAime(FactoryBase factory, ref bool isAimed, Rect aimRect, 
        Vector3 cameraRightDir, Vector3 cameraForwardDir) {
        if (!isAimed && factory != null) {
            for (int i=0; i<factory.usingList.Count; i++) {
                AccessedSceneObject accessOj = factory.usingList[i].GetComponent<AccessedSceneObject>();
                if (isSceneAccessObjectAimed(aimRect, accessOj, cameraRightDir, cameraForwardDir)) {
                    isAimed = true;
                    break;
                }
            }
        }
    }

    private bool isSceneAccessObjectAimed(Rect aimRect, AccessedSceneObject accessOj, Vector3 cameraRightDir, Vector3 cameraForwardDir) {
        // Rejects objects whose world position, taken from the origin, points against the camera's
        // forward direction, before any screen projection.
        return accessOj != null &&
           Vector3.Dot(cameraForwardDir, accessOj.transform.position) >= 0 &&
            isWorldRectAimed(aimRect, cameraRightDir, accessOj.transform.position, accessOj.aimWidth, accessOj.aimHeight);
    }

    private bool isWorldRectAimed(Rect aimRect, Vector3 cameraRightDir, Vector3 pos, float aimWidth, float aimHeight) {
        // Bottom-left and top-right corners of a camera-facing box standing on pos; it counts as
        // aimed when its screen bounds overlap aimRect.
        Vector3 pos_left = pos - cameraRightDir * aimWidth * 0.5f;
        Vector3 pos_right = pos + Vector3.up * aimHeight + cameraRightDir * aimWidth * 0.5f;
        Vector2 left_screen = Camera.main.WorldToScreenPoint(pos_left);
        Vector2 right_screen = Camera.main.WorldToScreenPoint(pos_right);
        return left_screen.x <= aimRect.xMax && left_screen.y <= aimRect.yMax &&
            right_screen.x >= aimRect.xMin && right_screen.y >= aimRect.yMin;
    }

    private bool isZombieAimed(Rect aimRect, Zombie zombie, Vector3 cameraRightDir) {
        if (!zombie.isVisible) {
            return false;
        }
        return isWorldRectAimed(aimRect, cameraRightDir, zombie.getPos(), zombie.bodyWidth, zombie.bodyHeight);
    }

    public void onShot(Vector2 spaceRange) {
        setAccuracy(spaceRange.y);
        state = LARGE_UP_STATE;
        // The new gap is picked between 90% and 100% of the maximum, so successive shots spread
        // slightly differently.
        targetSpace = Random.Range(currentMaxRandomSpace, currentMaxSpace);
        timeFlag = 0.0f;
    }

    public void reset() {
        enabled = true;
        changeMode(AimState.GUN);
    }

    public void resizeAim(float space) {
        currentSpace = space;
        space = space * 0.5f;
        // Horizontal offsets are multiplied by height/width so all four gaps match in pixels: on
        // 1920x1080 with space 0.05, 0.025*1080 and 0.0140625*1920 both give 27 px from the
        // centre.
        aimParts[0].position = new Vector3(0.5f - space * ratioX2Y, 0.5f, zPosAim);
        aimParts[1].position = new Vector3(0.5f + space * ratioX2Y, 0.5f, zPosAim);
        aimParts[2].position = new Vector3(0.5f, 0.5f + space, zPosAim);
        aimParts[3].position = new Vector3(0.5f, 0.5f - space, zPosAim);
    }

    //texture位置随着屏幕的变化而缩放
    private void scaleTexture(GUITexture guiTex) {
        if (guiTex != null) {
            float x = guiTex.pixelInset.x * MyScreen.screenScale.y;
            float y = guiTex.pixelInset.y * MyScreen.screenScale.y;
            float width = guiTex.pixelInset.width * MyScreen.screenScale.y;
            float height = guiTex.pixelInset.height * MyScreen.screenScale.y;
            guiTex.pixelInset = new Rect(x, y, width, height);
        }
    }

    public void setAccuracy(float accuracy) {
        // Takes effect only while isInit is false, so repeated onShot calls keep the first
        // accuracy until setGunAimState clears the flag.
        if (!isInit) {
            isInit = true;
            // With accuracy 3: max 0.05, random floor 0.045, min 0.025; the clamps then enforce
            // MIN_SPACE <= min <= random floor <= max.
            accuracy = accuracy / 60.0f;
            currentMaxSpace = accuracy;

            currentMaxRandomSpace = currentMaxSpace * 0.9f;
            currentMinSpace = currentMaxSpace * 0.5f;
            if (currentMinSpace < MIN_SPACE) {
                currentMinSpace = MIN_SPACE;
            }
            if (currentMaxRandomSpace < currentMinSpace) {
                currentMaxRandomSpace = currentMinSpace;
            }
            if (currentMaxSpace < currentMaxRandomSpace) {
                currentMaxSpace = currentMaxRandomSpace;
            }
            resizeAim(currentMinSpace);
        }
    }

    private void setGunAimState(bool isAimed) {
        if (isAimed != isGunAimed) {
            // The first time anything comes under the crosshair, a shot kick with accuracy 3 runs;
            // isInit is then cleared so the next onShot applies the weapon's own accuracy.
            if (isAimed && !hasFirstAimed) {
                hasFirstAimed = true;
                onShot(new Vector2(2, 3));
                isInit = false;
            }

            isGunAimed = isAimed;
            for (int i=0; i<aimParts.Length; i++) {
                aimParts[i].guiTexture.color = isAimed ? gunAimedColor : gunUnaimedColor;
            }
        }
    }

    public void setVisble(bool isEnable) {
        isShow = isEnable;
        if (isEnable) {
            switch (aimState) {
                case AimState.GUN:
                    aimRocket.enabled = false;
                    foreach (Transform aim in aimParts) {
                        aim.guiTexture.enabled = true;
                    }
                    break;
                case AimState.ROCKET:
                    aimRocket.enabled = true;
                    foreach (Transform aim in aimParts) {
                        aim.guiTexture.enabled = false;
                    }
                    break;
            }
        }
        else {
            aimRocket.enabled = false;
            foreach (Transform aim in aimParts) {
                aim.guiTexture.enabled = false;
            }
        }
    }

    void Start() {
        // Two pixels of screen height becomes the smallest gap setAccuracy may pick.
        MIN_SPACE = 2.0f / Screen.height;
        // Height/width ratio converts a height fraction into the same pixel distance horizontally.
        ratioX2Y = (float)Screen.height / Screen.width;
        zPosAim = aimParts[0].position.z;
        aimPartsTextureScale();
        resizeAim(currentMinSpace);
        targetSpace = currentMinSpace;
        screenCenter = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);

        // Runs the aim test once at start instead of waiting for the first throttled check.
        updateGunAimState();
    }

    void Update() {
        if (aimState != AimState.GUN) {
            // Rocket mode lerps the gap towards the minimum each frame and skips the aim-colour
            // test.
            currentSpace = Mathf.Lerp(currentSpace, currentMinSpace, Time.deltaTime * 2);
            resizeAim(currentSpace);
            updateCameraZoom();
        }
        else {
            switch (state) {
                case LARGE_UP_STATE:
                    timeFlag += Time.deltaTime;
                    // Lerp factor 15 brings the gap close to targetSpace within the 0.1 s window,
                    // and the gap reached becomes the start of the ease back.
                    currentSpace = Mathf.Lerp(currentSpace, targetSpace, Time.deltaTime * 15);
                    resizeAim(currentSpace);
                    if (timeFlag > 0.1f) {
                        state = SMALL_DOWN_STATE;
                        timeFlag = 0.0f;
                        backToMinStartSpace = currentSpace;
                    }
                    break;
                case SMALL_DOWN_STATE:
                    timeFlag += Time.deltaTime;
                    // curveBackToMin maps the elapsed fraction of backToMinTime to the blend
                    // between the stored start gap and the minimum.
                    currentSpace = Mathf.Lerp(backToMinStartSpace, currentMinSpace, curveBackToMin.Evaluate(timeFlag / backToMinTime));
                    resizeAim(currentSpace);
                    if (timeFlag > backToMinTime) {
                        state = STAY_STATE;
                    }
                    break;
            }

            updateCameraZoom();

            // The aim test runs only when timeRegulator reports ready, using the 0.1 interval
            // given at construction.
            if (timeRegulator.isReady(Time.deltaTime)) {
                updateGunAimState();
            }
        }
    }

    public void updateCameraZoom() {
        // Forward offset grows from 0 at the minimum gap to half a unit along camera forward at
        // the maximum; x and z are absolute world coordinates, while y keeps the camera's current
        // height.
        Vector3 targetPos = MonoInstance<CameraController>.instance.transform.forward * 
            (currentSpace - currentMinSpace) / (currentMaxSpace - currentMinSpace) * 0.5f;
        float xAngle = MonoInstance<CameraController>.instance.transform.eulerAngles.x;
        // eulerAngles.x runs 0..360; wrapping to -180..180 makes upward pitch negative.
        if (xAngle > 180) {
            xAngle -= 360;
        }
        // Pitch 0 or upward gives factor 1, 7.5 degrees down gives 0.5, and 15 or more gives 0, so
        // the push fades as the camera tilts down.
        float factor = Mathf.Clamp01(1.0f - xAngle / 15.0f);
        targetPos = new Vector3(targetPos.x * factor, MonoInstance<CameraController>.instance.transform.position.y, targetPos.z * factor);
        MonoInstance<CameraController>.instance.transform.position = Vector3.Lerp(MonoInstance<CameraController>.instance.transform.position, targetPos, Time.deltaTime * 2);
    }

    private void updateGunAimState() {
        // Half side of the square test area in pixels, the same radius that getAimRandomPos uses.
        float radio = currentSpace * 0.5f * Screen.height;
        Rect aimRect = new Rect(screenCenter.x - radio, screenCenter.y - radio, radio * 2, radio * 2);
        bool isAimed = false;
        Vector3 cameraRightDir = Camera.main.transform.right;

        // Checks stop at the first hit, in order: current zombies, bonus zombies, then oil, box
        // and landmine objects.
        for (int i = 0; i < MonoInstance<ZombieListGetter>.instance.currentZombies.Count; i++) {
            if (isZombieAimed(aimRect, MonoInstance<ZombieListGetter>.instance.currentZombies[i], cameraRightDir)) {
                isAimed = true;
                break;
            }
        }

        if (!isAimed) {
            for (int i = 0; i < MonoInstance<ZombieListGetter>.instance.bonusZombieFactory.usingList.Count; i++) {
                Zombie zombie = MonoInstance<ZombieListGetter>.instance.bonusZombieFactory.usingList[i].GetComponent<Zombie>();
                if (zombie != null &&
                    isZombieAimed(aimRect, zombie, cameraRightDir)) {
                    isAimed = true;
                    break;
                }
            }
        }

        Vector3 cameraForwardDir = Camera.main.transform.forward;
        if (!isAimed) {
            getSceneAccessOjectsAime(oilFactory, ref isAimed, aimRect, cameraRightDir, cameraForwardDir);
        }
        if (!isAimed) {
            getSceneAccessOjectsAime(boxFactory, ref isAimed, aimRect, cameraRightDir, cameraForwardDir);
        }
        if (!isAimed) {
            getSceneAccessOjectsAime(landmineFactory, ref isAimed, aimRect, cameraRightDir, cameraForwardDir);
        }

        setGunAimState(isAimed);
    }
}
