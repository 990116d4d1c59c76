/*
 * Turns input into static events: swipes in four directions, left and right taps split at the
 * screen's middle, and optional drag x positions. Only the first touch is read, a touch sends at
 * most one swipe, and a touch that ends without a swipe counts as a tap on the side where it was
 * lifted. The W, A, S, D, F and R keys raise the same events, so they can be fired without a
 * touchscreen.
 */
using UnityEngine;

public class MiniGestureRecognizer : MonoBehaviour
{
    public delegate void SwipeEvent();
    public delegate void DragEvent(float xPos);

    public enum SwipeDirection
    {
        Up,
        Down,
        Right,
        Left
    }

    public static event SwipeEvent SwipeUp;
    public static event SwipeEvent SwipeDown;
    public static event SwipeEvent SwipeLeft;
    public static event SwipeEvent SwipeRight;
    public static event SwipeEvent OnClickRight;
    public static event SwipeEvent OnClickLeft;
    public static event DragEvent OnDragging;

    public bool detectDragg;

    private bool swiping = false;
    private bool eventSent = false;
    private Vector2 lastPosition;

    /// <summary>
    /// Compared with a single frame's deltaPosition, not with the distance since the touch began,
    /// so a slow drag can stay under it and end as a tap.
    /// </summary>
    public float swipeSensibility;

    void Update()
    {
        // The keyboard checks run before the touch check, so they work with no finger down.
        if (Input.GetKeyDown(KeyCode.S)) {
            if (SwipeDown != null) {
                SwipeDown();
            }
        }
            if (Input.GetKeyDown(KeyCode.A))
        {
            if (SwipeLeft != null)
            {
                SwipeLeft();
            }
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            if (SwipeRight != null)
            {
                SwipeRight();
            }
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            if (SwipeUp != null)
            {
                SwipeUp();
            }
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            if (OnClickRight != null)
            {
                OnClickRight();
            }
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            if (OnClickLeft != null)
            {
                OnClickLeft();
            }
        }

        // Without a finger on screen there is nothing more to do; past this point only touch 0 is
        // examined.
        if (Input.touchCount == 0)
        {
            return;
        }

        Touch touch = Input.GetTouch(0);
        // eventSent is reset only when a touch begins, so one finger-down can send at most one
        // swipe.
        if (touch.phase == TouchPhase.Began)
        {
            eventSent = false;
        }

        // Start tracking touch position when finger touches and begins to move
        if (touch.phase == TouchPhase.Moved)
        {
            // When detectDragg is set, every Moved frame reports the touch's screen x, whether or
            // not a swipe fires.
            if(detectDragg && OnDragging != null)
            {
                OnDragging(touch.position.x);
            }
            // Determine direction of swipe (only after listening for a certain magnitude)
            if (!eventSent && touch.deltaPosition.magnitude > swipeSensibility)
            {
                // Set before raising the event so that later Moved frames of this touch send
                // nothing and the Ended phase does not also count it as a tap.
                eventSent = true;
                // The larger axis of the frame's delta wins: (30, -12) is horizontal and positive,
                // so SwipeRight; a tie such as (10, 10) counts as vertical.
                if (Mathf.Abs(touch.deltaPosition.x) > Mathf.Abs(touch.deltaPosition.y))
                {
                    if (touch.deltaPosition.x > 0)
                    {
                        if (SwipeRight != null)
                        {
                            SwipeRight();
                        }
                    }
                    else
                    {
                        if (SwipeLeft != null)
                        {
                            SwipeLeft();
                        }
                    }
                }
                else
                {
                    if (touch.deltaPosition.y > 0)
                    {
                        if (SwipeUp != null)
                        {
                            SwipeUp();
                        }
                    }
                    else
                    {
                        if (SwipeDown != null)
                        {
                            SwipeDown();
                        }
                    }
                }
            }
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            // A touch that never exceeded the threshold in one frame is a tap. An x at or past
            // half the screen width is a right tap, so on a 1080-wide screen x = 540 is right.
            if (!eventSent)
            {
                if (touch.position.x >= Screen.width / 2)
                {
                    if (OnClickRight != null)
                    {
                        OnClickRight();
                    }
                }
                else
                {
                    if (OnClickLeft != null)
                    {
                        OnClickLeft();
                    }
                }
            }
        }
    }
}
