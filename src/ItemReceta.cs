/*
 * Fills one row of a prescription list with a name, an "X"-prefixed quantity and an icon that
 * ImageLoader loads by slug.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ItemReceta : MonoBehaviour
{
    //LABELS

    public Image icon;
    public Text name;
    public Text quantity;

    public void SetItemReceta(string name, int quantity, string slug)
    {
        this.name.text = name;
        this.quantity.text = Append(quantity.ToString());

        icon.sprite = ImageLoader.instence.LoadImage(slug);


    }

    /// <summary>
    /// Prefixes the count with "X", so "3" becomes "X3".
    /// </summary>
    string Append(string count)
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("X");
        builder.Append(count);
        return builder.ToString();
    }
}
