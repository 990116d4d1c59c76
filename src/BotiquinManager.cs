/*
 * Drives the medicine-cabinet selector, which shows one entry of PlayerData's botiquinItems at a
 * time while the current zone is Baño. The arrows cycle through the list. UseMedicine asks
 * HealthControl whether the shown item may be taken, then plays the medicate animation, spends a
 * unit and tells GameManager or the tutorial how treatment stands. Buy, reached from the shop,
 * merges a purchase into the entry of the same name or appends it.
 */
using UnityEngine;

public class BotiquinManager : MonoBehaviour
{

    public GameObject panelIcon;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject itemName;

    public static BotiquinManager instance;
    string selectedItemCodebar;

    /// <summary>
    /// Position in botiquinItems of the entry shown; SetSelector and Arrow pull it back into range
    /// after the list changes.
    /// </summary>
    private int botiquinIndex = 0;

    private void Start()
    {
        instance = this;
    }

    public void SetSelector()
    {
        // The selector refreshes only while the consulting room, zone 0, is active.
        if (GameManager.instance.currentZone == Zone.Baño)
        {
            if (botiquinIndex < 0) botiquinIndex = 0;
            if (PlayerData.instance.botiquinItems.Count > 0)
            {
                ToggleSelectorPanel(true);
                if (botiquinIndex >= PlayerData.instance.botiquinItems.Count) botiquinIndex = 0;
                // The count shown is quantity + 1, so a stored quantity of 0 means one unit left;
                // that is why UseMedicine removes the entry at 0 instead of decrementing it.
                panelIcon.GetComponent<MiddleIconDisplay>().SetIcon(PlayerData.instance.botiquinItems[botiquinIndex].name, PlayerData.instance.botiquinItems[botiquinIndex].quantity + 1, PlayerData.instance.botiquinItems[botiquinIndex].slug);
            }
            else ToggleSelectorPanel(false);
        }
    }

    public void UseMedicine()
    {
        // Reads botiquinItems at the current index, so this must only run while the selector shows
        // an item.
        if (HealthControl.instance.CheckIfCanTakeMedicine(PlayerData.instance.botiquinItems[botiquinIndex]))
        {
            GameManager.instance.peje.Medicate();
            if (PlayerData.instance.botiquinItems[botiquinIndex].quantity > 0)
            {
                PlayerData.instance.botiquinItems[botiquinIndex].quantity--;
                SetSelector();
            }
            else
            {
                // The last unit removes the entry. The next item shifts into its place, so the index
                // steps back and Arrow brings it there again, re-wraps it and refreshes the panel.
                PlayerData.instance.botiquinItems.RemoveAt(botiquinIndex);
                botiquinIndex--;
                Arrow(true);
            }
            // Treatment counts as finished once no prescribed item remains, whether the list is
            // null or empty.
            if (PlayerData.instance.recetaItems == null
                || PlayerData.instance.recetaItems.Count == 0)
            {
                GameManager.instance.Medicated();
            }
            // While medicines remain, the tutorial asks for the rest of the treatment.
            else if (GameManager.instance.tutorial.activeInHierarchy) GameManager.instance.tutorial.SendMessage("MedicinaAdministrada", true);
        }
        else
        {
            GameManager.instance.peje.No();
            if (GameManager.instance.tutorial.activeInHierarchy) GameManager.instance.tutorial.SendMessage("MedicinaAdministrada", false);
        }
    }

    public void Buy(TiendaItem item)
    {
        string name = item.name;
        for (int i = 0; i < PlayerData.instance.botiquinItems.Count; i++)
        {
            if (name == PlayerData.instance.botiquinItems[i].name)
            {
                PlayerData.instance.botiquinItems[i].quantity++;
                SetSelector();
                return;
            }
        }
        PlayerData.instance.botiquinItems.Add(item);
        SetSelector();
    }

    public void Arrow(bool right)
    {
        if (right) botiquinIndex++;
        else botiquinIndex--;
        // Wraps at both ends. Example: using the last unit of C in [A, B, C] at index 2 leaves [A,
        // B] and index 1; Arrow moves to 2, which equals the count, so it wraps to A.
        if (botiquinIndex == PlayerData.instance.botiquinItems.Count) botiquinIndex = 0;
        if (botiquinIndex < 0) botiquinIndex = PlayerData.instance.botiquinItems.Count - 1;
        SetSelector();
    }

    private void ToggleSelectorPanel(bool on)
    {
        panelIcon.SetActive(on);
        leftArrow.SetActive(on);
        rightArrow.SetActive(on);
        itemName.SetActive(on);
    }
}
