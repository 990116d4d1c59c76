/*
 * Configures an action button with a title, an icon and a click action. For a fixed set of titles
 * the icon is replaced from actionIcons, and all listeners are dropped when the object is
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class GeneralButton : MonoBehaviour
{
    public Text title;
    public Image icon;
    private UnityAction action;
    public Button button;
    public Sprite[] actionIcons;

    private void OnDisable()
    {
        // After a disable, the button does nothing on click until it is set up again.
        button.onClick.RemoveAllListeners();
    }

    public void SetGeneralButton(string _title, Sprite _icon, UnityAction _action)
    {
       

        title.text = _title;
        icon.sprite = _icon;
        // A setup while the button is still shown replaces the earlier action instead of adding to it.
        button.onClick.RemoveListener(action);
        action = _action;

        // Known titles pick an icon by index, so 'Dormir' uses actionIcons[3]; any other title
        // keeps the icon passed in. These indices need actionIcons to hold at least seven entries.
        if(_title == "Consulta")
        {
            icon.sprite = actionIcons[0];
        }
        else if(_title == "Discurso"){
            icon.sprite = actionIcons[1];
        }
        else if (_title == "Jugar")
        {
            icon.sprite = actionIcons[2];
        }
        else if (_title == "Dormir")
        {
            icon.sprite = actionIcons[3];
        }
        else if (_title == "Despertar")
        {
            icon.sprite = actionIcons[4];
        }
        else if (_title == "Bañar")
        {
            icon.sprite = actionIcons[5];
        }
        else if (_title == "Enjuagar")
        {
            icon.sprite = actionIcons[6];
        }

        button.onClick.AddListener(action);
    }

}
