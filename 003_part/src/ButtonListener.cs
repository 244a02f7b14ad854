/*
 * Turns a UI RawImage into a press-and-release button by hit-testing pointer input itself each
 * frame. Start caches the rest scale, the scaled size and the state textures. Update builds a
 * screen rectangle around the current position and feeds touches (iPhone, Android, WP8) or the
 * Fire1 mouse button through it. Per-instance flags, plus one static flag shared by all instances,
 * then decide which virtual hook fires, which texture the RawImage shows, and whether iTween
 * shrinks the button while held or springs it back. Subclasses react by overriding the empty
 * hooks.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Within one frame the hooks run as: OnButtonDown or OnButtonEnter from input, then OnButtonUp and
/// OnButtonClicked on a release, OnButtonExit when a hold ends without a click, OnButtonHold while
/// held, and OnUpdate last. A press gives Down and Hold in the same frame; a release inside gives
/// Up and Clicked and no Exit.
/// </summary>
public class ButtonListener : MonoBehaviour
{
	/// <summary>
	/// Texture for the entered, pressed and held looks; if left null, those states keep whatever
	/// texture the RawImage already shows.
	/// </summary>
	public Texture heldTexture;
    /// <summary>
    /// Filled in Start: enter, down and hold come from heldTexture, and clicked, up and exit come
    /// from the RawImage's starting texture. Each is applied only when not null, so a subclass may
    /// replace or clear them in OnStart to change one state's look.
    /// </summary>
    protected Texture buttonEnter;
    protected Texture buttonDown;
    protected Texture buttonHold;
    protected Texture buttonClicked;
    protected Texture buttonUp;
    protected Texture buttonExit;
    /// <summary>
    /// When true, a hold tweens the object to 80% of its rest scale, and a click or exit tweens it
    /// back.
    /// </summary>
    public bool scaleOnHold = true;
	/// <summary>
	/// Scaled size is cached once in Start, so later changes to sizeDelta or scale, including the
	/// 80% hold tween, do not change the hit rectangle.
	/// </summary>
	private float ActualHeight;
	private float ActualWidth;
	private float ActualX;
	private float ActualY;
	private Vector3 PositionBackUp;

    /// <summary>
    /// Rest scale captured in Start; every tween targets this or 0.8 times this.
    /// </summary>
    Vector3 ActualScale;
	
	private float ConstantPercentage = 5.5f;
    
    private RectTransform rectTransform;
    protected RawImage rawImageComponent;
    /// <summary>
    /// A disabled button takes no presses; its OnUpdate still runs.
    /// </summary>
    protected bool isEnabled = true;
    protected Color normalColor;
    int heldStatus;

    static int globalHeldStatus;
    /// <summary>
    /// 1 when a pointer counts as pressing on this button this frame; it is reset at the top of
    /// each Update and read by the hold logic after the input switch.
    /// </summary>
    int isRecting;
    /// <summary>
    /// 1 while this button is in its held state; it is cleared by a click or an exit.
    /// </summary>
    int isSelected;
    /// <summary>
    /// 1 from the start of a hold until the next release or cancel; it lets OnButtonUp fire even
    /// after the pointer has left, and it arms the moved-button check.
    /// </summary>
    int wasSelected;
    /// <summary>
    /// Mouse only: 1 between a Fire1 press and its release, even when the press lands outside this
    /// button.
    /// </summary>
    int mouseStatus;
    /// <summary>
    /// Static, so every ButtonListener and subclass shares one flag: 1 while a press that began on
    /// any of them is in progress. This lets a press slide onto another button and hold it there.
    /// </summary>
    static int isSomeoneSelected;

    void Awake()
    {
        // Runs before Start, so the RawImage, rectTransform and textures are not yet assigned by
        // this class.
        OnAwake();
    }

    // Use this for initialization
    void Start()
    {
        // The RawImage's texture at Start becomes the idle look that is restored on up, click and
        // exit.
        rawImageComponent = (RawImage)transform.GetComponent(typeof(RawImage));
        if (rawImageComponent != null && rawImageComponent.texture != null)
        {
            buttonUp = rawImageComponent.texture;
            buttonClicked = buttonUp;
            buttonExit = buttonUp;
        }
        if (heldTexture != null)
        {
            buttonEnter = heldTexture;
            buttonDown = heldTexture;
            buttonHold = heldTexture;
        }

        heldStatus = 0;

        globalHeldStatus = 0;
        isSelected = 0;
        // Each instance resets the shared static flag in its own Start, so a button starting
        // during another's press clears that shared state.
        isSomeoneSelected = 0;
        mouseStatus = 0;


        rectTransform = (RectTransform)transform;
        ActualScale = rectTransform.localScale;

        // Hit size is sizeDelta times local scale. For example, sizeDelta (100, 40) at scale (2,
        // 2) gives 200 by 80; parent scale is not included.
        ActualWidth = rectTransform.sizeDelta.x * ActualScale.x;
        ActualHeight = rectTransform.sizeDelta.y * ActualScale.y;

        ActualX = rectTransform.position.x;
        ActualY = rectTransform.position.y;

        OnStart();
        
    }
	
	// Update is called once per frame
	void Update () 
	{
        // A disabled button skips all hit-testing and state changes, leaving its hold flags and
        // texture as they were.
        if (!isEnabled)
        {
            OnUpdate();
            return;
        }

        // The rectangle is centred on the current position and compared with touch and mouse
        // positions in screen pixels. Example: position (300, 200) with cached size 200 by 80
        // gives x 200..400 and y 160..240.
        Rect rectObject = new Rect(rectTransform.position.x - (ActualWidth / 2), rectTransform.position.y - (ActualHeight / 2), ActualWidth, ActualHeight);

        Vector2 TouchesPoint = new Vector2(0f, 0f);

        isRecting = 0;

        // iPhone, Android and WP8 share identical touch handling; any other platform uses the
        // mouse branch.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:

                if (Input.touchCount > 0)
                {
                    for (int touchChecker = 0; touchChecker < Input.touchCount; touchChecker++)
                    {
                        Touch touch = Input.GetTouch(touchChecker);
                        TouchesPoint = touch.position;

                        // A touch that begins inside starts a press and sets the shared flag, so
                        // other buttons accept a slide-in.
                        if (touch.phase == TouchPhase.Began && rectObject.Contains(TouchesPoint))
                        {
                            isRecting = 1;
                            isSomeoneSelected = 1;

                            OnButtonDown();

                            if (buttonDown != null)
                            {
                                rawImageComponent.texture = buttonDown;
                            }
                        }

                        if (touch.phase == TouchPhase.Stationary && rectObject.Contains(TouchesPoint) && isSomeoneSelected == 1)
                        {
                            isRecting = 1;
                        }

                        // Moving inside while any press is active holds this button too, even if
                        // the finger went down on another button.
                        if (touch.phase == TouchPhase.Moved && rectObject.Contains(TouchesPoint) && isSomeoneSelected == 1)
                        {
                            isRecting = 1;

                            // Enter fires only when this button is not already held, i.e. on the
                            // first Moved frame after sliding in; the enter texture is set on
                            // every such frame.
                            if (isSelected == 0)
                                OnButtonEnter();

                            if (buttonEnter != null)
                            {
                                rawImageComponent.texture = buttonEnter;
                            }
                        }

                        // Any lifted finger releases: OnButtonUp fires if a hold started on this
                        // button, and a click also needs the lift inside while still held.
                        if (touch.phase == TouchPhase.Ended)
                        {
                            if (wasSelected == 1)
                            {
                                OnButtonUp();
                                wasSelected = 0;

                                if (buttonUp != null)
                                {
                                    rawImageComponent.texture = buttonUp;
                                }
                            }

                            // Clearing isSelected here, with isRecting left at 0, keeps the hold
                            // logic below from also raising OnButtonExit this frame.
                            if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                            {

                                isSelected = 0;

                                if (scaleOnHold)
                                {
                                    iTween.Stop(gameObject);
                                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                                }

                                OnButtonClicked();

                                if (buttonClicked != null)
                                {
                                    rawImageComponent.texture = buttonClicked;
                                }
                            }
                        }

                        // A cancelled touch is handled exactly like a lifted one, so it can still
                        // produce a click.
                        if (touch.phase == TouchPhase.Canceled)
                        {
                            if (wasSelected == 1)
                            {
                                OnButtonUp();
                                wasSelected = 0;

                                if (buttonUp != null)
                                {
                                    rawImageComponent.texture = buttonUp;
                                }
                            }

                            if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                            {

                                isSelected = 0;

                                if (scaleOnHold)
                                {
                                    iTween.Stop(gameObject);
                                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                                }

                                OnButtonClicked();

                                if (buttonClicked != null)
                                {
                                    rawImageComponent.texture = buttonClicked;

                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no fingers down the shared flag is cleared, so a later slide needs a
                    // fresh press.
                    isSomeoneSelected = 0;
                }

                break;




            // Same handling as the iPhone branch.
            case RuntimePlatform.Android:
                if (Input.touchCount > 0)
                {
                    for (int touchChecker = 0; touchChecker < Input.touchCount; touchChecker++)
                    {
                        Touch touch = Input.GetTouch(touchChecker);
                        TouchesPoint = touch.position;

                        if (touch.phase == TouchPhase.Began && rectObject.Contains(TouchesPoint))
                        {
                            isRecting = 1;
                            isSomeoneSelected = 1;

                            OnButtonDown();

                            if (buttonDown != null)
                            {
                                rawImageComponent.texture = buttonDown;
                            }
                        }

                        if (touch.phase == TouchPhase.Stationary && rectObject.Contains(TouchesPoint) && isSomeoneSelected == 1)
                        {
                            isRecting = 1;
                        }

                        if (touch.phase == TouchPhase.Moved && rectObject.Contains(TouchesPoint) && isSomeoneSelected == 1)
                        {
                            isRecting = 1;

                            if (isSelected == 0)
                                OnButtonEnter();

                            if (buttonEnter != null)
                            {
                                rawImageComponent.texture = buttonEnter;
                            }
                        }

                        if (touch.phase == TouchPhase.Ended)
                        {
                            if (wasSelected == 1)
                            {
                                OnButtonUp();
                                wasSelected = 0;

                                if (buttonUp != null)
                                {
                                    rawImageComponent.texture = buttonUp;
                                }
                            }

                            if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                            {

                                isSelected = 0;

                                if (scaleOnHold)
                                {
                                    iTween.Stop(gameObject);
                                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                                }

                                OnButtonClicked();

                                if (buttonClicked != null)
                                {
                                    rawImageComponent.texture = buttonClicked;
                                }
                            }
                        }

                        if (touch.phase == TouchPhase.Canceled)
                        {
                            if (wasSelected == 1)
                            {
                                OnButtonUp();
                                wasSelected = 0;

                                if (buttonUp != null)
                                {
                                    rawImageComponent.texture = buttonUp;
                                }
                            }

                            if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                            {

                                isSelected = 0;

                                if (scaleOnHold)
                                {
                                    iTween.Stop(gameObject);
                                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                                }

                                OnButtonClicked();

                                if (buttonClicked != null)
                                {
                                    rawImageComponent.texture = buttonClicked;

                                }
                            }
                        }
                    }
                }
                else
                {
                    isSomeoneSelected = 0;
                }
 
                break;


            // Same handling as the iPhone branch.
            case RuntimePlatform.WP8Player:
                if (Input.touchCount > 0)
                {
                    for (int touchChecker = 0; touchChecker < Input.touchCount; touchChecker++)
                    {
                        Touch touch = Input.GetTouch(touchChecker);
                        TouchesPoint = touch.position;

                        if (touch.phase == TouchPhase.Began && rectObject.Contains(TouchesPoint))
                        {
                            isRecting = 1;
                            isSomeoneSelected = 1;

                            OnButtonDown();

                            if (buttonDown != null)
                            {
                                rawImageComponent.texture = buttonDown;
                            }
                        }

                        if (touch.phase == TouchPhase.Stationary && rectObject.Contains(TouchesPoint) && isSomeoneSelected == 1)
                        {
                            isRecting = 1;
                        }

                        if (touch.phase == TouchPhase.Moved && rectObject.Contains(TouchesPoint) && isSomeoneSelected == 1)
                        {
                            isRecting = 1;

                            if (isSelected == 0)
                                OnButtonEnter();

                            if (buttonEnter != null)
                            {
                                rawImageComponent.texture = buttonEnter;
                            }
                        }

                        if (touch.phase == TouchPhase.Ended)
                        {
                            if (wasSelected == 1)
                            {
                                OnButtonUp();
                                wasSelected = 0;

                                if (buttonUp != null)
                                {
                                    rawImageComponent.texture = buttonUp;
                                }
                            }

                            if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                            {

                                isSelected = 0;

                                if (scaleOnHold)
                                {
                                    iTween.Stop(gameObject);
                                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                                }

                                OnButtonClicked();

                                if (buttonClicked != null)
                                {
                                    rawImageComponent.texture = buttonClicked;
                                }
                            }
                        }

                        if (touch.phase == TouchPhase.Canceled)
                        {
                            if (wasSelected == 1)
                            {
                                OnButtonUp();
                                wasSelected = 0;

                                if (buttonUp != null)
                                {
                                    rawImageComponent.texture = buttonUp;
                                }
                            }

                            if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                            {

                                isSelected = 0;

                                if (scaleOnHold)
                                {
                                    iTween.Stop(gameObject);
                                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                                }

                                OnButtonClicked();

                                if (buttonClicked != null)
                                {
                                    rawImageComponent.texture = buttonClicked;

                                }
                            }
                        }
                    }
                }
                else
                {
                    isSomeoneSelected = 0;
                }
 
                break;

            // Fire1 stands in for the finger; the mouse position is read every frame, pressed or
            // not.
            default:
                TouchesPoint = Input.mousePosition;

                // A hold carries over from the last frame; the drag check below withdraws it when
                // the pointer is outside.
                if (isSelected == 1)
                {
                    isRecting = 1;
                }

                // A press starts a hold only when it lands inside; mouseStatus is recorded either
                // way.
                if (Input.GetButtonDown("Fire1"))
                {
                    mouseStatus = 1;

                    if (rectObject.Contains(TouchesPoint))
                    {
                        isRecting = 1;
                        isSomeoneSelected = 1;

                        OnButtonDown();

                        if (buttonDown != null)
                        {
                            rawImageComponent.texture = buttonDown;
                        }
                    }
                }

                // OnButtonUp follows a hold begun here even if the release happens elsewhere; a
                // click also needs the release inside while still held.
                if (Input.GetButtonUp("Fire1"))
                {
                    mouseStatus = 0;

                    if (wasSelected == 1)
                    {
                        OnButtonUp();
                        wasSelected = 0;

                        if (buttonUp != null)
                        {
                            rawImageComponent.texture = buttonUp;
                        }
                    }

                    if (rectObject.Contains(TouchesPoint) && isSelected == 1)
                    {
                        isSelected = 0;
                        isRecting = 0;

                        if (scaleOnHold)
                        {
                            iTween.Stop(gameObject);
                            iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                        }

                        OnButtonClicked();

                        if (buttonClicked != null)
                        {
                            rawImageComponent.texture = buttonClicked;
                        }
                    }

                    // Mouse-up always ends the shared press and this button's hold, whether or not
                    // it happened over a button.
                    isSomeoneSelected = 0;
                    isRecting = 0;
                }

                // While Fire1 is down and any button was pressed, entering this rectangle holds it
                // with OnButtonEnter. Leaving it cancels the carried-over hold, so the logic below
                // raises OnButtonExit.
                if (mouseStatus == 1 && isSomeoneSelected == 1)
                {
                    if (rectObject.Contains(TouchesPoint) && isRecting == 0)
                    {
                        isRecting = 1;

                        OnButtonEnter();

                        if (buttonEnter != null)
                        {
                            rawImageComponent.texture = buttonEnter;
                        }
                    }

                    if (!rectObject.Contains(TouchesPoint) && isRecting == 1)
                    {
                        isRecting = 0;
                    }
                }
                break;


        }

        // If the button itself has moved more than 2 units since its hold began, the hold is
        // dropped. Because wasSelected stays 1 until release and the stored position is not
        // refreshed, it cannot be re-held before release while it stays that far away.
        if (wasSelected == 1 && Vector3.Distance(PositionBackUp, rectTransform.position) > 2)
        {
            isRecting = 0;
        }
        
        // A new hold owes an OnButtonUp, stores the position for the moved check, and shrinks over
        // 0.7 seconds; for example, rest scale (1, 1, 1) tweens to (0.8, 0.8, 0.8).
        if (isRecting == 1)
        {
            if (isSelected == 0)
            {
                isSelected = 1;
                wasSelected = 1;
                PositionBackUp = rectTransform.position;

                if (scaleOnHold)
                {
                    iTween.Stop(gameObject);
                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale * 0.8f, "time", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
                }
            }
        }
        else
        {
            // A hold that ends without a click springs back over 0.5 seconds and raises
            // OnButtonExit. This happens when the pointer leaves, the release is outside, or the
            // button moves.
            if (isSelected == 1)
            {
                isSelected = 0;

                if (scaleOnHold)
                {
                    iTween.Stop(gameObject);
                    iTween.ScaleTo(gameObject, iTween.Hash("scale", ActualScale, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
                }

                OnButtonExit();

                if (buttonExit != null)
                {
                    rawImageComponent.texture = buttonExit;
                }
            }

            
        }

        // Runs every held frame, including the frame the press began, and reapplies the hold
        // texture each time.
        if (isSelected == 1)
        {
            OnButtonHold();

            if (buttonHold != null)
            {
                rawImageComponent.texture = buttonHold;
            }
        }

        // Runs last, after this frame's hooks and texture changes.
        OnUpdate();
		
	}

    public virtual void OnAwake()
    {

    }



    public virtual void OnStart()
    {

    }

    public virtual void OnUpdate()
    {

    }

    /// <summary>
    /// Raised when an active press slides onto this button: a touch moving inside, or the mouse
    /// entering while Fire1 is held.
    /// </summary>
    public virtual void OnButtonEnter()
    {

    }

    public virtual void OnButtonDown()
    {

    }

    public virtual void OnButtonHold()
    {
        
    }

    /// <summary>
    /// Raised on a release or cancel inside while still held, right after OnButtonUp.
    /// </summary>
    public virtual void OnButtonClicked()
    {

    }

    /// <summary>
    /// Raised on a release or cancel after this button was held, wherever the pointer is.
    /// </summary>
    public virtual void OnButtonUp()
    {

    }

    /// <summary>
    /// Raised when a hold ends without a click.
    /// </summary>
    public virtual void OnButtonExit()
    {

    }
}
