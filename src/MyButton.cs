/*
 * A GUITexture-based button that follows the left mouse button, or touches on iPhone, and moves
 * through Normal, Pressed and Disable. setState is the single place where appearance changes and
 * down/up events fire. touchBehaviour and updateWindowsInput decide which state a pointer implies
 * and fire click and drag events. init must run before the first state change, since it caches the
 * unpressed texture and inset that setNormal restores. Touches are claimed through the shared
 * TouchHelper singleton so one finger drives only one multi-touch button at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class MyButton : UIWidgets
{

    /// <summary>
    /// Handlers receive the button that raised the event, so one handler can serve several buttons.
    /// </summary>
    public delegate void ButtonEvent(MyButton bt);

    public ButtonActivedType activedType = ButtonActivedType.ChangeTexture;
    public Texture activatedTexture;

    /// <summary>
    /// Applied as localScale when activedType is ChangeScale.
    /// </summary>
    public Vector3 activedScale = new Vector3(0.01f, 0.01f, 0);
    /// <summary>
    /// Used both for the ChangeColor pressed look and for the Disable state.
    /// </summary>
    public Color32 activedColor = new Color32(64, 64, 64, 128);
    public Color32 normalColor = new Color32(128, 128, 128, 128);
    /// <summary>
    /// Pixel shift added to the pressed inset's y, giving a pushed-in look for every activedType
    /// except None and Animated.
    /// </summary>
    public float offset;
    public bool isPressSound = true;

    /// <summary>
    /// 扩充或缩小按钮判定范围（表示为正常尺寸的x倍）
    /// </summary>
    public Vector2 touchRectExpand = Vector2.zero;

    /// <summary>
    /// Set on every click; in this class only setState(Disable) clears it.
    /// </summary>
    public bool isClick;
    public bool isMultiTouch;

    /// <summary>
    /// Last pointer position while the pointer is held outside the button after pressing it.
    /// </summary>
    public Vector2 dragPos;
    public ButtonState state;
    public Camera renderCamera;

    public bool isDisableChangeFace;

    //====================================

    private List<ButtonEvent> onButtonDownList;
    /// <summary>
    /// Event lists stay null until something registers; sendButtonEvent treats null as no handlers.
    /// </summary>
    private List<ButtonEvent> onButtonUpList;
    private List<ButtonEvent> onButtonDragStartList;
    private List<ButtonEvent> onButtonDragEndList;
    private List<ButtonEvent> onButtonDragCancelList;
    /// <summary>
    /// Copy of the normal inset moved by offset; computed once in init.
    /// </summary>
    private Rect activatedPixelInset;

    private Texture normalTexture;
    private Vector3 normalScale = Vector3.zero;
    private Rect normalPixelInset;

    /// <summary>
    /// -1 means this button currently holds no finger; otherwise it is the id locked in
    /// TouchHelper.
    /// </summary>
    [HideInInspector]
    private int fingerId = -1;

    /// <summary>
    /// isTouchEnter means the current press began on this button; isDraging means that press has
    /// since left the button's area.
    /// </summary>
    private bool isTouchEnter = false;
    private bool isInit = false;
    private bool isDraging = false;

    //===========================================

    private List<ButtonEvent> onButtonClickList;

    //===========================================

    public void changeMainTexture(Texture texture)
    {
        // init runs first so its one-time capture is done and cannot run later; the new texture
        // then becomes the one setNormal restores.
        init();
        normalTexture = texture;
        guiTexture.texture = normalTexture;
    }

    public List<ButtonEvent> getButtonClickEventList()
    {
        return onButtonClickList;
    }

    /// <summary>
    /// Returns a viewport-style position. With a render camera, the transform's 0..1 position is
    /// mapped into the camera's viewport rect, e.g. rect x 0.5, width 0.5 and position.x 0.4 give
    /// 0.7. The inset centre, as a fraction of the screen, is then added.
    /// </summary>
    public override Vector3 getCenterPos()
    {
        if (renderCamera == null)
        {
            return getGUITextureCenterPos(guiTexture);
        }
        else
        {
            Vector3 clipPlaneLeftUp = new Vector3(renderCamera.rect.x + transform.position.x * renderCamera.rect.width, renderCamera.rect.y + transform.position.y * renderCamera.rect.height, 0);

            float relativeX = (guiTexture.pixelInset.width * 0.5f + guiTexture.pixelInset.x) / Screen.width;
            float relativeY = (guiTexture.pixelInset.height * 0.5f + guiTexture.pixelInset.y) / Screen.height;

            return clipPlaneLeftUp + new Vector3(relativeX, relativeY, 0);
        }
    }

    public override void init()
    {
        if (!isInit)
        {
            if (guiTexture == null)
            {
                // Only logs; execution continues and later guiTexture accesses will fail for this
                // object.
                Debug.LogError("you should add a GUITexture component to this object:" + gameObject.name);
            }
            textureAdaptScale(guiTexture);
            normalTexture = guiTexture.texture;
            normalPixelInset = guiTexture.pixelInset;
            activatedPixelInset = new Rect(normalPixelInset.x, normalPixelInset.y + offset, normalPixelInset.width, normalPixelInset.height);

            isInit = true;
        }
    }

    /// <summary>
    /// Hit test in screen pixels. The transform position is read as a 0..1 screen or camera-rect
    /// coordinate and the normal inset is laid over it. Negative inset sizes are handled by
    /// swapping ends. Example: position.x 0.5, screen 1000 wide, inset x -50, width 100 gives x
    /// from 450 to 550.
    /// </summary>
    private bool isPosIn(Vector2 pos, Camera cam)
    {
        Vector3 clipPlaneLeftUp;
        if (cam != null)
        {
            // Outside 0..1 the button lies beyond the camera's viewport rect, so nothing can hit
            // it.
            if (transform.position.x < 0 || transform.position.x > 1 || transform.position.y < 0 || transform.position.y > 1)
            { //超出cameraRect的区域，说明camera不渲染ui
                return false;
            }
            clipPlaneLeftUp = new Vector3(cam.rect.x + transform.position.x * cam.rect.width, cam.rect.y + transform.position.y * cam.rect.height, 0);
        }
        else
        {
            clipPlaneLeftUp = transform.position;
        }

        float minX, maxX, minY, maxY;

        //compute x range
        minX = clipPlaneLeftUp.x * Screen.width;
        if (normalPixelInset.width > 0)
        {
            maxX = clipPlaneLeftUp.x * Screen.width + normalPixelInset.width;
        }
        else
        {
            // Negative width: the anchor becomes the right edge, e.g. anchor 500 and width -100
            // give 400..500 before inset.x is added.
            maxX = minX;
            minX = clipPlaneLeftUp.x * Screen.width + normalPixelInset.width;
        }
        minX += normalPixelInset.x;
        maxX += normalPixelInset.x;

        //compute y range
        minY = clipPlaneLeftUp.y * Screen.height;
        if (normalPixelInset.height > 0)
        {
            maxY = clipPlaneLeftUp.y * Screen.height + normalPixelInset.height;
        }
        else
        {
            maxY = minY;
            minY = clipPlaneLeftUp.y * Screen.height + normalPixelInset.height;
        }
        minY += normalPixelInset.y;
        maxY += normalPixelInset.y;

        //扩展点击范围
        if (touchRectExpand != Vector2.zero)
        {
            // Each side grows by half the factor times the size, e.g. width 100 and expand.x 0.2
            // add 10 pixels left and right. Abs makes negative factors expand too.
            minX -= Mathf.Abs(touchRectExpand.x * normalPixelInset.width * 0.5f);
            maxX += Mathf.Abs(touchRectExpand.x * normalPixelInset.width * 0.5f);
            minY -= Mathf.Abs(touchRectExpand.y * normalPixelInset.height * 0.5f);
            maxY += Mathf.Abs(touchRectExpand.y * normalPixelInset.height * 0.5f);
        }

        // Edges count as inside.
        return pos.x >= minX && pos.x <= maxX && pos.y >= minY && pos.y <= maxY;
    }

    /// <summary>
    /// Without a TouchHelper in the scene no finger is treated as locked.
    /// </summary>
    private bool isTouchLocked(int id)
    {
        if (MonoInstance<TouchHelper>.instance == null)
        {
            return false;
        }

        return MonoInstance<TouchHelper>.instance.isTouchLocked(id);
    }

    /// <summary>
    /// The previously held finger is released first, so one button never holds two locks.
    /// </summary>
    private void lockTouch(int _fingerId)
    {
        if (fingerId != -1 && MonoInstance<TouchHelper>.instance != null)
        {
            MonoInstance<TouchHelper>.instance.releaseTouch(fingerId);
        }

        fingerId = _fingerId;
        if (MonoInstance<TouchHelper>.instance != null)
        {
            MonoInstance<TouchHelper>.instance.lockTouch(fingerId);
        }

    }

    /// <summary>
    /// Drops any press when the widget is hidden. Going from Pressed to Normal here still fires the
    /// up event.
    /// </summary>
    public override void onHide()
    {
        if (state == ButtonState.Pressed)
        {
            setState(ButtonState.Normal);
        }
        isTouchEnter = false;
        releaseTouch();
    }

    public void registerButtonClickEvent(ButtonEvent buttonEvent)
    {
        if (onButtonClickList == null)
        {
            onButtonClickList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonClickList, buttonEvent);
    }

    public void registerButtonDownEvent(ButtonEvent buttonEvent)
    {
        if (onButtonDownList == null)
        {
            onButtonDownList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDownList, buttonEvent);
    }

    public void registerButtonDragCancelEvent(ButtonEvent buttonEvent)
    {
        if (onButtonDragCancelList == null)
        {
            onButtonDragCancelList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDragCancelList, buttonEvent);
    }

    public void registerButtonDragEndEvent(ButtonEvent buttonEvent)
    {
        if (onButtonDragEndList == null)
        {
            onButtonDragEndList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDragEndList, buttonEvent);
    }

    public void registerButtonDragStartEvent(ButtonEvent buttonEvent)
    {
        if (onButtonDragStartList == null)
        {
            onButtonDragStartList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonDragStartList, buttonEvent);
    }

    /// <summary>
    /// Null handlers and duplicates are ignored, so registering twice still calls the handler once.
    /// </summary>
    private void registerButtonEventImp(List<ButtonEvent> eventList, ButtonEvent buttonEvent)
    {
        if (buttonEvent != null && !(eventList.Contains(buttonEvent)))
        {
            eventList.Add(buttonEvent);
        }
    }

    public void registerButtonUpEvent(ButtonEvent buttonEvent)
    {
        if (onButtonUpList == null)
        {
            onButtonUpList = new List<ButtonEvent>();
        }
        registerButtonEventImp(onButtonUpList, buttonEvent);
    }

    /// <summary>
    /// fingerId is reset even when no TouchHelper exists, so the button forgets the finger either
    /// way.
    /// </summary>
    private void releaseTouch()
    {
        if (fingerId != -1 && MonoInstance<TouchHelper>.instance != null)
        {
            MonoInstance<TouchHelper>.instance.releaseTouch(fingerId);
        }
        fingerId = -1;
    }

    public void removeButtonClickEvent(ButtonEvent buttonEvent)
    {
        if (onButtonClickList != null)
        {
            removeButtonEventImp(onButtonClickList, buttonEvent);
        }
    }

    private void removeButtonEventImp(List<ButtonEvent> eventList, ButtonEvent buttonEvent)
    {
        if (buttonEvent != null)
        {
            eventList.Remove(buttonEvent);
        }
    }

    /// <summary>
    /// Clears the base class's ignore flag and forgets any press in progress, without changing the
    /// visual state.
    /// </summary>
    public void resetState()
    {
        isIgnoreInput = false;

        releaseTouch();
        isTouchEnter = false;
    }

    public void resetToNormal()
    {
    }

    private void sendButtonEvent(List<ButtonEvent> eventList)
    {
        if (eventList != null)
        {
            // Iterates a snapshot so handlers may register or remove handlers during dispatch
            // without breaking the enumeration.
            foreach (ButtonEvent buttonEvent in eventList.ToArray())
            {
                buttonEvent(this);
            }
        }
    }

    /// <summary>
    /// The press sound plays for every activedType, including None. None and Animated return early,
    /// so only the scale, color and texture looks also get the offset inset.
    /// </summary>
    private void setActived()
    {
        if (isPressSound)
        {
            MonoInstance<AudioController>.instance.play(AudioType.BUTTON_PRESS);
        }
        //========================================
        switch (activedType)
        {
            case ButtonActivedType.None:
                return;
            case ButtonActivedType.ChangeScale:
                transform.localScale = activedScale;
                break;
            case ButtonActivedType.ChangeColor:
                guiTexture.color = activedColor;
                break;
            case ButtonActivedType.ChangeTexture:
                guiTexture.texture = activatedTexture;
                break;
            case ButtonActivedType.Animated:
                if (animation != null)
                {
                    animation.Play();
                }
                return;
        }
        //========================================
        guiTexture.pixelInset = activatedPixelInset;
    }

    public void setAlpha(float alpha)
    {
        guiTexture.color = MathHelper.setAlpha(guiTexture.color, alpha);
    }

    private void setDisable()
    {
        guiTexture.color = activedColor;
    }

    /// <summary>
    /// With None the appearance is never touched, matching setActived. Every other type restores
    /// texture, scale, color and inset together, whichever look was changed.
    /// </summary>
    private void setNormal()
    {
        if (ButtonActivedType.None != activedType)
        {
            if (ButtonActivedType.Animated == activedType)
            {
                if (animation != null)
                {
                    animation.Stop();
                }
            }
            //============================
            guiTexture.texture = normalTexture;
            transform.localScale = normalScale;
            guiTexture.color = normalColor;
            guiTexture.pixelInset = normalPixelInset;
        }
    }

    /// <summary>
    /// No-op when the state is unchanged, so repeated calls each frame don't refire events. Down
    /// fires only from Normal and up only from Pressed, so leaving Disable fires neither. state is
    /// assigned after the handlers run, so handlers still see the old state.
    /// </summary>
    public void setState(ButtonState newState)
    {
        init();
        if (state != newState)
        {
            ButtonState oldState = state;
            switch (newState)
            {
                case ButtonState.Normal:

                    setNormal();

                    //送出事件
                    if (oldState == ButtonState.Pressed)
                    {
                        sendButtonEvent(onButtonUpList);
                    }
                    break;
                case ButtonState.Pressed:

                    setActived();

                    if (oldState == ButtonState.Normal)
                    {
                        sendButtonEvent(onButtonDownList);
                    }
                    break;
                case ButtonState.Disable:
                    // Disabling abandons any press and frees the finger so other buttons can take
                    // it.
                    isTouchEnter = false;
                    releaseTouch();

                    setDisable();
                    isClick = false;
                    break;
            }
            state = newState;
        }
    }

    /// <summary>
    /// Returns true when the touch belongs to this button: either it began inside, or it continues
    /// a press that began inside. While held, moving out fires drag start and shows Normal; moving
    /// back in fires drag cancel and shows Pressed.
    /// </summary>
    private bool touchBehaviour(Touch touch)
    {
        if (touch.phase == TouchPhase.Began)
        {
            if (isPosIn(touch.position, renderCamera))
            {
                isTouchEnter = true;
                lockTouch(touch.fingerId);
                isDraging = false;
                setState(ButtonState.Pressed);

                return true;
            }
            return false;
        }
        else if (isTouchEnter)
        {//Button按下范围内

            if (touch.phase == TouchPhase.Moved)
            {
                if (isTouchEnter && isPosIn(touch.position, renderCamera))
                {

                    setState(ButtonState.Pressed);

                    if (isDraging)
                    {
                        isDraging = false;
                        sendButtonEvent(onButtonDragCancelList);
                    }
                }
                else
                {
                    if (isTouchEnter && !isDraging)
                    {
                        isDraging = true;
                        sendButtonEvent(onButtonDragStartList);
                    }

                    setState(ButtonState.Normal);
                }

                if (isDraging)
                {
                    dragPos = touch.position;
                }
            }

            // Normal is set before the click check, so handlers see the up event first, then click
            // if released inside or drag end if released outside.
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                releaseTouch();
                setState(ButtonState.Normal);

                if (isTouchEnter && isPosIn(touch.position, renderCamera))
                {
                    isClick = true;
                    sendButtonEvent(onButtonClickList);
                }
                else if (isTouchEnter && isDraging)
                {
                    sendButtonEvent(onButtonDragEndList);
                }
                isTouchEnter = false;
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Runs the base update, then skips input while ignored or disabled. Non-iPhone platforms use
    /// the mouse; on iPhone touches are read only when at least one is present.
    /// </summary>
    void Update()
    {

        base.Update();
        if (!ignoreInput() && state != ButtonState.Disable)
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            { //BTN目前只支持单点触碰
                updateWindowsInput();
            }
            else if (Input.touchCount > 0)
            {

                if (!isMultiTouch)
                {  //如果不是多点触碰BTN 则只计算第一根手指的触碰

                    // Single-touch mode follows touch index 0 only and neither checks nor sets
                    // finger locks beforehand.
                    touchBehaviour(Input.GetTouch(0));

                }
                else
                {

                    bool isLocked = false;
                    for (int i = 0; i < Input.touchCount; ++i)
                    {
                        //排除FEINT的虚拟触碰标记
                        Touch t = Input.GetTouch(i);
                        if (t.fingerId > 10)
                        {
                            continue;
                        }
                        // With no finger held, the button claims the first unlocked touch that
                        // begins inside it.
                        if (fingerId == -1)
                        {
                            if (!isTouchLocked(t.fingerId) && touchBehaviour(t))
                            { //判断点击处是否在当前BTN中且未被锁定，并且将其锁定，Button只处理这一根手指的触摸
                                isLocked = true;
                                break;
                            }
                        }
                        else if (Input.GetTouch(i).fingerId == fingerId)
                        {
                            // The held finger no longer counts for this button, so any press state
                            // is dropped.
                            if (!touchBehaviour(t))
                            {
                                setState(ButtonState.Normal);
                                isTouchEnter = false;
                            }
                            else
                            {
                                isLocked = true;
                            }
                            break;
                        }
                    }

                    // When no touch was claimed or kept this frame, for example after the held
                    // finger lifted, the lock is released.
                    if (!isLocked)
                    {
                        releaseTouch();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mouse version of touchBehaviour using the left button, without finger locking; the same
    /// event order applies.
    /// </summary>
    private void updateWindowsInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (isPosIn(Input.mousePosition, renderCamera))
            {
                setState(ButtonState.Pressed);
                isTouchEnter = true;
                isDraging = false;
            }
        }

        if (isTouchEnter)
        {

            if (Input.GetMouseButton(0))
            {
                if (isTouchEnter && isPosIn(Input.mousePosition, renderCamera))
                {
                    setState(ButtonState.Pressed);
                    if (isDraging)
                    {
                        isDraging = false;
                        sendButtonEvent(onButtonDragCancelList);
                    }
                }
                else
                {
                    if (isTouchEnter && !isDraging)
                    {
                        isDraging = true;
                        sendButtonEvent(onButtonDragStartList);
                    }
                    setState(ButtonState.Normal);
                }
                if (isDraging)
                {
                    dragPos = Input.mousePosition;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                setState(ButtonState.Normal);
                if (isTouchEnter && isPosIn(Input.mousePosition, renderCamera))
                {
                    isClick = true;
                    sendButtonEvent(onButtonClickList);
                }
                else if (isTouchEnter && isDraging)
                {
                    sendButtonEvent(onButtonDragEndList);
                }
                isTouchEnter = false;
            }
        }

    }
}
