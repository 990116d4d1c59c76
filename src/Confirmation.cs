using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class Confirmation : MonoBehaviour
{
    public Text title;
    public Text negativeButtonTxt;
    public Text positiveButtonTxt;
    public Button confirmBtn;

    private UnityAction action;

    /// <summary>
    /// Caller's action is added to the confirm button; setting it again while shown replaces the
    /// earlier action.
    /// </summary>
    public void SetConfirmation(string _title, string _negativeBtn, string _positiveBtn, UnityAction _action)
    {
        confirmBtn.onClick.RemoveListener(action);
        action = _action;
        title.text = _title;
        negativeButtonTxt.text = _negativeBtn;
        positiveButtonTxt.text = _positiveBtn;
        confirmBtn.onClick.AddListener(action);
    }

    /// <summary>
    /// Drops all listeners on hide so the next use starts empty.
    /// </summary>
    private void OnDisable()
    {
        confirmBtn.onClick.RemoveAllListeners();
    }

 
}
