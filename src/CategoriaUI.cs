/*
 * Sets up a shop category button. Its icon is loaded by the first word of its name, and a click
 * opens the stored section in the shop manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CategoriaUI : MonoBehaviour
{
    public Image icon;
    public Text name;
    public Button button;
    public string opensSection;

    private UnityAction action;

    public void SetCategory(string _name, string sec)
    {
        // Removing the earlier listener keeps a reused button from opening once per setup.
        if (action != null)
        {
            button.onClick.RemoveListener(action);
        }

        action = new UnityAction(TaskOnClick);
        button.onClick.AddListener(action);
        icon.sprite = ImageLoader.instence.LoadImage(_name.Split(' ')[0]);
        name.text = _name;
        gameObject.name = _name;
        opensSection = sec;
    }

    void TaskOnClick()
    {
        TiendaManager.instance.OpenSection(opensSection);
    }
}
