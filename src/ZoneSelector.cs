/*
 * Sets a title label to one of six fixed zone names for indices 0 to 5, and shows the left or
 * right arrow only when a zone exists on that side.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoneSelector : MonoBehaviour
{
    public Text title;
    public GameObject leftArrow;
    public GameObject rightArrow;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetZone(int index) {
        switch (index) {
            case 0:
                title.text = "Consultorio";
                break;
            case 1:
                title.text = "Cocina";
                break;
            case 2:
                title.text = "Balcón Presidencial";
                break;
            case 3:
                title.text = "Área recreativa";
                break;
            case 4:
                title.text = "Habitación";
                break;
            case 5:
                title.text = "Baño";
                break;
        }
        // Index 0 hides the left arrow and index 5 hides the right one. An index outside 0–5 keeps
        // the previous title but still sets the arrows by these comparisons; for example, 6 shows
        // the left arrow and hides the right.
        leftArrow.SetActive(index >= 1);
        rightArrow.SetActive(index <= 4);
    }
}
