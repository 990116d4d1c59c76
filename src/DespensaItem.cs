/*
 * Fills one pantry entry with a label and object name from the name, a quantity label, and a code
 * kept from the second argument, and wires its button to a local click handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DespensaItem : MonoBehaviour
{
    public Image icon;
    public Text name;
    public Text quantity;
    public Button button;
    private string codeBar;

    private UnityAction action;

    public void SetItem(string _name, string sec, int quantity)
    {
        // Removes the earlier handler so a reused entry keeps only one.
        if (action != null)
        {
            button.onClick.RemoveListener(action);
        }

        action = new UnityAction(TaskOnClick);
        button.onClick.AddListener(action);
       
        codeBar = sec;
        name.text = _name;
        gameObject.name = _name;
        this.quantity.text = quantity.ToString();
    }

    void TaskOnClick()
    {
       
    }
}
