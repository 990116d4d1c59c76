/*
 * Binds a shop item to its UI row. Labels and icons come from a TiendaItem, and a click listener
 * sends the row's bar code to TiendaManager.BuyOrSelect.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ItemUI : MonoBehaviour
{

    //labels
    public Button button;
    public Text name;
    public Image icon;
    public Text price;
    public Text benefit;
    public Image benefitIcon;

    //el resto
    private bool unlocked;
    private UnityAction action;
    private string codeBar;

    //metodos
    public void SetItem(TiendaItem itm, string _codebar){

        // The previous listener is removed first, so a reused row doesn't call BuyOrSelect once
        // for every earlier SetItem.
        if(action != null){
            button.onClick.RemoveListener(action);
        }

        codeBar = _codebar;

        action = new UnityAction(TaskOnClick);

        button.onClick.AddListener(action);

        name.text = itm.name;
        // A price of 50 shows as "$50", and the benefit shows as "+ " followed by its value.
        price.text = "$" + itm.price.ToString();
        benefit.text = "+ " + itm.benefit;

        icon.sprite = ImageLoader.instence.LoadImage(itm.slug);
        benefitIcon.sprite = ImageLoader.instence.LoadImage(itm.benefitType.ToString());
    }

    private void TaskOnClick(){
        TiendaManager.instance.BuyOrSelect(codeBar);
    }
}
