/*
 * Acts as the main screen's UI hub that other scripts call to show or hide parts of the HUD: the
 * middle panel and icons, the zone selector and its arrows, the general action button,
 * confirmation and advice dialogs, the minigames window and pooled status-progress text. Most
 * methods toggle GameObjects and forward text or callbacks to components on them, such as
 * Confirmation, GeneralButton, Advice and CoinDisplay. Notification requests pass straight to
 * NotificationManager. Status-progress text also plays the stars and a sound when the matching
 * PlayerData stat has reached 1000.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GeneralUI : MonoBehaviour
{
    /// <summary>
    /// Pool that supplies the floating text objects shown by ShowStatusProgressNotif.
    /// </summary>
    public Pool statusProgressNotif;

    /// <summary>
    /// Played by ShowStatusProgressNotif when a stat is at 1000 or more; stopped in Start so it
    /// doesn't run on load.
    /// </summary>
    public ParticleSystem stars;

    public GameObject pergaminoMiddle;
    public GameObject minigamesWindow;
    public GameObject zoneSelector;
    public GameObject zoneLeftArrow;
    public GameObject zoneRightArrow;
    public GameObject generalButton;
    public GameObject centralIcon;
    public GameObject centralIconText;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject tienda;
    public GameObject coinPanel;
    public GameObject confirmation;
    public GameObject advice;

    public NotificationManager notifications;

    public Sprite zote;

    /// <summary>
    /// Only written by SetZone within this class.
    /// </summary>
    private int currentZone;

    /// <summary>
    /// Holds the wait for SetZoneVisibilityDelay, because the string form of StartCoroutine passes
    /// only one argument, which is used for isVisible.
    /// </summary>
    private float delay;

    private void Start()
    {
        stars.Stop();
        // The zone selector starts hidden while the player is sleeping.
        SetZoneSelectorVisibility(!PlayerData.instance.isSleeping);
        coinPanel.GetComponent<CoinDisplay>().UpdateCoins();

    }

    /// <summary>
    /// Zones 0 and 1 show the central icon, both arrows and the middle panel. Zones 2 to 5 only
    /// hide the middle panel and leave the icons as they were. Any other value records the zone and
    /// plays the arrow sound without changing the layout.
    /// </summary>
    public void SetZone(int zone)
    {
        currentZone = zone;

        AudioManager.instance.PlayUiSound(uiSound.ZoneArrow);

        switch (zone)
        {
            case 0:
                SetMiddleIcons();
                break;
            case 1:
                SetMiddleIcons();
                break;
            case 2:
                SetMiddlePanel(false);
                break;
            case 3:
                SetMiddlePanel(false);
                break;
            case 4:
                SetMiddlePanel(false);
                break;
            case 5:
                SetMiddlePanel(false);
                break;
        }
    }

    private void SetMiddleIcons()
    {
        centralIcon.SetActive(true);
        leftArrow.SetActive(true);
        rightArrow.SetActive(true);

        pergaminoMiddle.SetActive(true);
    }

    /// <summary>
    /// The middle panel shows only when all three icons are hidden: (false, false, false) shows it,
    /// and (true, false, false) hides it.
    /// </summary>
    public void SetMiddleIcons(bool left, bool central, bool right)
    {
        centralIcon.SetActive(central);
        leftArrow.SetActive(left);
        rightArrow.SetActive(right);

        pergaminoMiddle.SetActive(!left && !central && !right);
    }

    /// <summary>
    /// Unlike the three-argument overload, this one shows the middle panel when at least one of
    /// left, central or right is on. tex only toggles the caption of the central icon.
    /// </summary>
    public void SetMiddleIcons(bool left, bool central, bool right, bool tex)
    {
        centralIcon.SetActive(central);
        leftArrow.SetActive(left);
        rightArrow.SetActive(right);
        centralIconText.SetActive(tex);

        pergaminoMiddle.SetActive(!(!left && !central && !right));

    }

    public void SetMiddlePanel(bool flag)
    {
        pergaminoMiddle.SetActive(flag);
    }

    public void Updatecoins()
    {
        coinPanel.GetComponent<CoinDisplay>().UpdateCoins();
    }

    public void ShowPayment()
    {
        notifications.SendSalaryNotification();
    }

    public void ShowFirstPayment()
    {
        notifications.SendFirstSalaryNotification();
    }

    public void ShowSpeechResult(float earnedPoints)
    {
        notifications.SendSpeechResultNotification(earnedPoints);
    }

    /// <summary>
    /// The Confirmation component is filled before the object is activated, so the dialog never
    /// appears with the previous call's text.
    /// </summary>
    public void ShowConfirmation(string _title, string _negativeBtn, string _positiveBtn, UnityAction _action)
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);

        confirmation.GetComponent<Confirmation>().SetConfirmation(_title, _negativeBtn, _positiveBtn, _action);
        confirmation.SetActive(true);
    }

    public void SetGeneralButton(string title, Sprite icon, UnityAction action)
    {
        generalButton.GetComponent<GeneralButton>().SetGeneralButton(title, icon, action);
        generalButton.SetActive(true);
    }

    public void DisableGeneralButton()
    {
        generalButton.SetActive(false);
    }

    public void SetZoneSelectorVisibility(bool isVisible)
    {
        zoneSelector.SetActive(isVisible);
    }

    public void SetZoneSelectorVisibility(bool left, bool right)
    {
        zoneLeftArrow.SetActive(left);
        zoneRightArrow.SetActive(right);
    }

    /// <summary>
    /// The coroutine builds its WaitForSeconds from delay before its first yield, and that part
    /// runs inside StartCoroutine. Each call therefore uses its own delay, even if an earlier call
    /// is still waiting.
    /// </summary>
    public void SetZoneSelectorVisibility(bool isVisible, float _delay)
    {
        delay = _delay;
        StartCoroutine("SetZoneVisibilityDelay", isVisible);
    }

    IEnumerator SetZoneVisibilityDelay(bool isVisible)
    {
        yield return new WaitForSeconds(delay);
        zoneSelector.SetActive(isVisible);
    }

    public void DisplayAdvice(string _title, string _btnTxt)
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);

        advice.GetComponent<Advice>().SetAdvise(_title, _btnTxt);
        advice.SetActive(true);
    }

    public void OpenMinigames()
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        minigamesWindow.SetActive(true);
    }

    /// <summary>
    /// Shows the middle panel and swaps the central icon's image to the zote sprite. It does not
    /// activate the icon itself.
    /// </summary>
    public void SetJabon()
    {
        pergaminoMiddle.SetActive(true);
        centralIcon.GetComponent<Image>().sprite = zote;
    }

    public void SendTratamientoCompleto()
    {
        notifications.SendTratamientoCompleto();
    }

    /// <summary>
    /// A stat at 1000 or more counts as full. For example, type Energia with energia at 1000 plays
    /// the stars and the StatusFull sound. Types not listed fall to default and only show the text.
    /// </summary>
    public void ShowStatusProgressNotif(string text, StatusTypes type)
    {
        bool needsPlayer = false;
        
        switch (type)
        {
            case StatusTypes.Energia:
                if (PlayerData.instance.energia >= 1000)
                {
                    needsPlayer = true;
                }
                break;
            case StatusTypes.Estres:
                if (PlayerData.instance.estres >= 1000)
                {
                    needsPlayer = true;
                }
                break;
            case StatusTypes.Gobierno:
                if (PlayerData.instance.gobierno >= 1000)
                {
                    needsPlayer = true;
                }
                break;
            case StatusTypes.Hambre:
                if (PlayerData.instance.hambre >= 1000)
                {
                    needsPlayer = true;
                }
                break;
            case StatusTypes.Higiene:
                if (PlayerData.instance.higiene >= 1000)
                {
                    needsPlayer = true;
                }
                break;
            case StatusTypes.Salud:
                if (PlayerData.instance.salud >= 1000)
                {
                    needsPlayer = true;
                }
                break;
            default:
                break;
        }

        if (needsPlayer)
        {
            stars.Play();
            AudioManager.instance.PlayUiSound(uiSound.StatusFull);
        }

        // The pooled text object is moved under this UI's parent and set to anchored position zero
        // before its text is set and it is shown.
        GameObject notif = statusProgressNotif.GetObject();
        notif.transform.SetParent(transform.parent);
        notif.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        notif.GetComponent<Text>().text = text;
        notif.SetActive(true);
    }

    /// <summary>
    /// Shows the zone selector again. If the tutorial object is active, CancelConfirmation is sent
    /// to it with SendMessage, which calls that method on any of its components that has it.
    /// </summary>
    public void CancelConfirmation()
    {
        SetZoneSelectorVisibility(true);

        if(GameManager.instance.tutorial.activeInHierarchy)
            GameManager.instance.tutorial.SendMessage("CancelConfirmation");
    }
}
