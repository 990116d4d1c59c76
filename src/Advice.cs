/*
 * Fills two UI text labels, a description and a button caption, from the given strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class Advice : MonoBehaviour
{
    public Text desc;
    public Text btnText;


    public void SetAdvise(string _desc, string _btnText)
    {
        desc.text = _desc;
        btnText.text = _btnText;
    }
}
