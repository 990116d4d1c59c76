/*
 * Shows a clothing style icon loaded by its id, and on click sends the style index to the object
 * named Manager; the stored category is not sent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothStyleButton : MonoBehaviour
{
    public Image icon;
    public int selectedCat;
    public int selectedStyle;
    public string id;


    public void SetButton(string id, int cat, int style)
    {
        icon.sprite = ImageLoader.instence.LoadImage(id);
        this.id = id;
        selectedCat = cat;
        selectedStyle = style;
    }

    public void ClickedButton()
    {
        GameObject.Find("Manager").SendMessage("SelectStyle", selectedStyle);
    }
}
