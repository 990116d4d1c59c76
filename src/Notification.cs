/*
 * Implements a single notification popup. The overloads fill the title, description and icon, and
 * they store the callback and the close flag that TaskOnClick uses when the notification is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour {

    public Text title;
    public Text desc;
    public Text points;
    public Image img;

    private UnityEngine.Events.UnityAction action;
    private NotificationManager.NotificationAction notificationAction;
    
    /// <summary>
    /// When true, a click deactivates this object's parent.
    /// </summary>
    private bool close;

	public void SetNotification(string _title, string _desc, Sprite _img, NotificationManager.NotificationAction _action, bool closeOnClick, Sprite icon)
    {
        // Hides the points label, which the other overload shows.
        points.gameObject.SetActive(false);

        action = new UnityEngine.Events.UnityAction(TaskOnClick);

        notificationAction = _action;

        title.text = _title;
        desc.text = _desc;
        // The image comes from icon. NotificationManager passes null for _img in every call.
        img.sprite = icon;
        close = closeOnClick;
    }

    public void SetNotification(string _title, string _desc, Sprite _img, NotificationManager.NotificationAction _action, bool closeOnClick, string points, Sprite icon)
    {
        this.points.gameObject.SetActive(true);

        action = new UnityEngine.Events.UnityAction(TaskOnClick);

        notificationAction = _action;

        title.text = _title;
        desc.text = _desc;
        img.sprite = icon;
        close = closeOnClick;
    }

    /// <summary>
    /// The Accept sound plays only when there is a callback, and then the callback runs. A null
    /// callback only closes the popup, and only if close is set.
    /// </summary>
    public void TaskOnClick()
    {
        if (notificationAction != null)
        {
            AudioManager.instance.PlayUiSound(uiSound.Accept);
            notificationAction();
        }
        
        if (close)
        {
            transform.parent.gameObject.SetActive(false);
        }
        
    }
}
