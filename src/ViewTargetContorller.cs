/*
 * Moves a look target to follow the first touch. A touch that starts off UI shows the target and
 * sets a goal point, and drags update that goal. Each frame the target eases toward the goal. When
 * the touch ends or is cancelled, the target is hidden and reset to its parent's origin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ViewTargetContorller : MonoBehaviour
{
    private Camera mainCam;
    public Transform target;
    public float targetSpeed;
    Vector3 lastPos;
    Vector3 targetPos;
    bool moving;
    float currentTime;
    private bool isPointerOverUI;
    bool reset = true;
    // Start is called before the first frame update
    void Start()
    {
        mainCam = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // UI is checked only at touch start, and the result gates the whole gesture, so a
                // drag begun on a button never moves the target.
                isPointerOverUI = IsPointerOverUIObject(touch);
                if (!isPointerOverUI)
                {
                    target.gameObject.SetActive(true);
                    // The screen point is projected 2.5 units in front of the camera, then its z
                    // is set to -2.5 in world space.
                    targetPos = mainCam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 2.5f));
                    targetPos = new Vector3(targetPos.x, targetPos.y, -2.5f);
                    moving = true;
                }

            }
            else if (touch.phase == TouchPhase.Moved && !isPointerOverUI)
            {
                
                targetPos = mainCam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 2.5f));
                targetPos = new Vector3(targetPos.x, targetPos.y, -2.5f);
            }
            else if((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && !isPointerOverUI)
            {
                moving = false;
                currentTime = Time.time;
                lastPos = target.localPosition;
                target.localPosition = Vector3.zero;
                target.gameObject.SetActive(false);
            }
        }
        if (moving)
        {
            // Lerp by deltaTime times targetSpeed covers that fraction of the remaining gap each
            // frame; speed 10 at 60 fps moves about a sixth of the way.
            target.position = Vector3.Lerp(target.position, targetPos, Time.deltaTime * targetSpeed);
        }
    }
    private bool IsPointerOverUIObject(Touch touch)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(touch.position.x, touch.position.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
}
