/*
 * Shows an item name and icon in the middle display, adding a quantity suffix only when the
 * quantity is above one.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiddleIconDisplay : MonoBehaviour
{

    public Text title;
    public Image icon;

    private string name;
    private int quantity;

    public void SetIcon(string _name, int _quantity, string slug)
    {
        name = _name;
        icon.sprite = ImageLoader.instence.LoadImage(slug);
        quantity = _quantity;
        // A quantity of 3 gives "name x3". A quantity of 1, 0 or less shows the name alone.
        if(quantity > 1)
        {
            title.text = name + " x" + _quantity;
        }
        else
        {
            title.text = name;
        }
        
    }
}
