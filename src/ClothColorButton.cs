/*
 * A clothing colour button with a tinted icon, a lock shown when the item is not owned, a price
 * label, and a click that sends its colour index to Manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothColorButton : MonoBehaviour
{
    public GameObject lockIcon;
    public Text price;
    public Image icon;
    public int selectedColor;
    public string id;


    public void SetButton(string id, string slug, int col, bool obtained, int price, Color c, bool requiresT)
    {
        // With requiresT the icon loads by slug and Ropa; otherwise it loads by the id before its
        // first underscore, so 'shirt_2' loads 'shirt'.
        if (requiresT)
        {
            icon.sprite = ImageLoader.instence.LoadImage(slug, "Ropa");
        }
        else
        {
            icon.sprite = ImageLoader.instence.LoadImage(id.Split('_')[0]);
        }
        icon.color = c;
        this.id = id;
        selectedColor = col;
        lockIcon.SetActive(!obtained);
        this.price.text = "$" + price.ToString();
    }

    public void ClickedButton()
    {
        GameObject.Find("Manager").SendMessage("SelectColor", selectedColor);
    }
}
