/*
 * Builds the game's popup notifications. Each Send method plays the appearance sound, activates
 * the shared panel and fills the one Notification with text, an icon from notificationImages and
 * an optional callback. The callbacks Pay, PaySpeechPoints and Medicate run only when the player
 * clicks the notification, so salary, speech points and healing are applied on click, not when the
 * popup appears. These methods index notificationImages from 0 to 5, so the array needs at least
 * six sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationManager : MonoBehaviour {

    /// <summary>
    /// Parameterless callback type that Notification stores and invokes on click.
    /// </summary>
    public delegate void NotificationAction();

    public Sprite[] notificationImages;

    public GameObject notificationPanel;
    public Notification notification;

    /// <summary>
    /// Reused for every callback type: salary, speech points and treatment. It holds whichever one
    /// the latest Send method created.
    /// </summary>
    public NotificationAction salaryAction;
	
    public void SendSalaryNotification()
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        notificationPanel.SetActive(true);
        salaryAction = new NotificationAction(Pay);
        // The title shows the current salary from PlayerData, for example "Sueldo $150". The money
        // is added only when Pay runs on click.
        notification.SetNotification("Sueldo $" + PlayerData.instance.currentSueldo, "El pago diario de tu Pejegochi por ser presidente electo.", null, salaryAction, true, notificationImages[0]);
    }

    public void SendFirstSalaryNotification()
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        notificationPanel.SetActive(true);
        salaryAction = new NotificationAction(Pay);
        notification.SetNotification("Sueldo $" + PlayerData.instance.currentSueldo, "¡Bienvenido a Palacio Nacional! Recibe el primer sueldo de tu Pejegochi presidente.", null, salaryAction, true, notificationImages[0]);
    }

    /// <summary>
    /// Picks one of three messages, sounds and icons by score: 100 or less, above 100 up to 200, or
    /// above 200. For example, 150 gets the middle message and notificationImages[2]. points only
    /// chooses the branch; PaySpeechPoints takes no argument.
    /// </summary>
    public void SendSpeechResultNotification(float points)
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        notificationPanel.SetActive(true);
        salaryAction = new NotificationAction(PaySpeechPoints);

        Sprite sprite = new Sprite();

        string desc = string.Empty;
        string speechPoints = string.Empty;

        if ( points <= 100)
        {
            AudioManager.instance.PlaySfxSound(sfxSound.DiscursoMal);
            //El discurso fue muy malo
            desc = "El discurso de tu Pejegochi fué muy pobre, recuérda que debe presentarse bien descansado, limpio y saludable antes de salir al público";
            speechPoints = "-";
            sprite = notificationImages[1];
        }
        else if (points>100 && points<=200)
        {
            AudioManager.instance.PlaySfxSound(sfxSound.DiscursoRegular);
            //El discurso estuvo mas o menos
            desc = "El discurso de tu Pejegochi no estuvo mal pero puede mejorar, recuérda que debe presentarse bien descansado, limpio y saludable antes de salir al público";
            speechPoints = "+";
            sprite = notificationImages[2];
        }
        else if(points>200)
        {
            AudioManager.instance.PlaySfxSound(sfxSound.DiscursoBien);
            //El discurso estuvo excelente
            desc = "Excelente discurso de tu Pejegochi presidente";
            speechPoints = "-";
            sprite = notificationImages[3];
        }

        notification.SetNotification("Resultado del discurso", desc, null, salaryAction, true, sprite);
    }

    public void SendSpeechNotNowNotification()
    {
        // Minutes left in a 120-minute wait since the last speech: with 45 minutes elapsed, the
        // text says 75. No callback is passed, so a click only closes the popup.
        int timeLeft = 120 - (int)PlayerData.instance.differenceDiscursoDay.TotalMinutes;
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        notificationPanel.SetActive(true);
        notification.SetNotification("Debes esperar", "Debes esperar " + timeLeft.ToString() + " minutos para que tu Pejegochi pueda dar otro discurso.", null, null, true, notificationImages[4]);
    }

    /// <summary>
    /// Pays the daily salary, then refreshes the coin display so the new total is shown.
    /// </summary>
    public void Pay()
    {
        GameManager.instance.RecieveDailyPayment();
        GameManager.instance.generalUI.Updatecoins();
    }

    public void PaySpeechPoints()
    {
        GameManager.instance.PaySpeechPoints();
    }

    public void SendTratamientoCompleto()
    {
        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
        salaryAction = new NotificationAction(Medicate);
        notificationPanel.SetActive(true);
        notification.SetNotification("Has completado el tratamiento", "Ahora tu Pejegochi se encuentra bien de salud.", null, salaryAction, true, notificationImages[5]);
    }

    /// <summary>
    /// Heals through StatusManager, then shows "Salud +1000" as progress text. If salud is at 1000
    /// or more, this also plays the stars and the full-status sound.
    /// </summary>
    public void Medicate()
    {
        StatusManager.instance.Medicated();
        GameManager.instance.generalUI.ShowStatusProgressNotif("Salud +" + 1000, StatusTypes.Salud);
       
    }

}
