/*
 * Drives the pantry selector, which shows one entry of PlayerData's despensaItems at a time while
 * the current zone is Cocina. The arrows cycle through the list, and UseFood passes the shown item
 * to GameManager.Consume, plays the eating animation and spends one portion. Buy, reached from the
 * shop, merges a purchase into the entry of the same name or appends it. Start caches the
 * TasteControl on the same object, which UseFood needs.
 */
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class DespensaManaager : MonoBehaviour {
    public GameObject panelIcon;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject itemName;

    public static DespensaManaager instance;
    private TasteControl taste;
    string selectedItemCodebar;
    private int despensaIndex = 0;

    private void Start() {
        instance = this;
        taste = GetComponent<TasteControl>();
    }

    public void SetSelector() {
        if (GameManager.instance.currentZone == Zone.Cocina) {
            if (PlayerData.instance.despensaItems.Count > 0) {
                ToggleSelectorPanel(true);
                // Shows quantity + 1, so a stored 0 means one portion left, and UseFood removes
                // the entry instead of decrementing it.
                panelIcon.GetComponent<MiddleIconDisplay>().SetIcon(PlayerData.instance.despensaItems[despensaIndex].name, PlayerData.instance.despensaItems[despensaIndex].quantity + 1, PlayerData.instance.despensaItems[despensaIndex].slug);
            }
            else ToggleSelectorPanel(false);
        }
    }

    public void UseFood() {
        // Food is refused through peje.No() when TasteControl.Saturate reports true for the item's
        // food type or hunger has reached 1000.
        if (!taste.Saturate((PlayerData.instance.despensaItems[despensaIndex].foodType)) && PlayerData.instance.hambre < 1000f) {
            GameManager.instance.Consume(PlayerData.instance.despensaItems[despensaIndex]);
            GameManager.instance.peje.Eat();

            if (PlayerData.instance.despensaItems[despensaIndex].quantity > 0) {
                PlayerData.instance.despensaItems[despensaIndex].quantity--;
                SetSelector();
            }
            else {
                // The last portion removes the entry and the next item shifts into its place, so
                // the index steps back before Arrow(true) brings it there, wraps it and redraws the
                // selector.
                PlayerData.instance.despensaItems.RemoveAt(despensaIndex);
                despensaIndex--;
                Arrow(true);
            }
        }
        else GameManager.instance.peje.No();
    }

    public void Buy(TiendaItem item) {
        string name = item.name;
        for (int i = 0; i < PlayerData.instance.despensaItems.Count; i++) {
            if (name == PlayerData.instance.despensaItems[i].name) {
                PlayerData.instance.despensaItems[i].quantity++;
                SetSelector();
                return;
            }
        }
        PlayerData.instance.despensaItems.Add(item);
        SetSelector();
    }

    public void Arrow(bool right) {
        if (right) despensaIndex++;
        else despensaIndex--;

        // On an empty list the index settles at 0 or -1, and SetSelector then hides the panel
        // without reading an entry.
        if (despensaIndex >= PlayerData.instance.despensaItems.Count) despensaIndex = 0;
        if (despensaIndex < 0) despensaIndex = PlayerData.instance.despensaItems.Count - 1;
        SetSelector();
    }
    private void ToggleSelectorPanel(bool on) {
        panelIcon.SetActive(on);
        leftArrow.SetActive(on);
        rightArrow.SetActive(on);
        itemName.SetActive(on);
    }
}
