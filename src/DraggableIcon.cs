/*
 * Moves a UI icon by the first touch's per-frame delta while dragging, then snaps it back to where
 * it started and reports one consumable use to GameManager. OnDrag and OnEndDrag read the touch
 * from Input themselves instead of from event data, and SoapBehavior reads the moving flag while
 * the drag lasts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableIcon : MonoBehaviour {
    RectTransform rect;
    float deltaxTotal;
    float deltayTotal;
    public bool moving;
    float currentTime;
    Vector2 initialPos;
    int toucX;
    int touchY;
    int feedSizeRange;

    // Use this for initialization
    void Start () {
        rect = GetComponent<RectTransform>();
        // Captured once in Start so that OnEndDrag can return the icon to this spot.
        initialPos = rect.anchoredPosition;
        feedSizeRange = Mathf.FloorToInt(Screen.width / 5);
	}

    public void OnDrag() {
        if (Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            rect.anchoredPosition = new Vector2((rect.anchoredPosition.x + touch.deltaPosition.x), (rect.anchoredPosition.y + touch.deltaPosition.y));
            toucX = (int)touch.position.x;
            touchY = (int)touch.position.y;
            moving = true;
        }
    }

    public void OnEndDrag() {
        rect.anchoredPosition = initialPos;
        // Every drag end counts as a use, wherever the icon was dropped.
        GameManager.instance.ConsumableItemUsed();
        moving = false;
    }
}
