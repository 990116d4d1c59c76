/*
 * When the news panel is enabled on a new day or the first session, it clears the speech flag at
 * once. After a one-second delay it shows the first-time or daily payment, guarded by paymentDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Journal : MonoBehaviour
{
    public static Journal instance;
    
    void Start()
    {
        instance = this;
        
    }

    private void OnEnable()
    {
        if (PlayerData.instance.oneDayPassed || PlayerData.instance.firstSession)
        {
            StartCoroutine("CheckNewsDelay");
            PlayerData.instance.speechDone = false;
        }
    }

    IEnumerator CheckNewsDelay()
    {
        yield return new WaitForSeconds(1);
        CheckNews();
    }

    void CheckNews()
    {
        if (!PlayerData.instance.paymentDone)
        {
            if (PlayerData.instance.firstSession)
            {
                GameManager.instance.ShowFirstPayment();
            }
            else
            {
                GameManager.instance.ShowDailyPayment();
            }
            PlayerData.instance.paymentDone = true;
        }

    }
}
