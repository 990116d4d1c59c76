/*
 * Shows the player's coin total and animates changes to it. Rewards and purchases are queued as
 * amounts, and Update moves them into the total a step at a time, with a sound on each step. When
 * a queue empties, the label refreshes and the grow animation plays. TryToBuy checks affordability
 * against coins already queued for removal. AddCoin changes the total at once instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinDisplay : MonoBehaviour
{
    public Text coinDisplay;
    private Animator anim;
    private int addAmount;
    private int takeAmount;
    private float timer;
    private int maximoMultiplo;
    /// <summary>
    /// This is far below a frame's length, so while time runs each queue steps once per frame.
    /// </summary>
    private float miniDelay = .0001f;
    private void Start()
    {
        anim = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        UpdateCoins();
    }
    // Update is called once per frame
    void Update()
    {
        if(addAmount > 0)
        {
            timer += Time.deltaTime;
            if(timer >= miniDelay)
            {
                // Adds 10 per step and the remainder last, so a reward of 15 adds 10 and then 5.
                int step = Mathf.Min(10, addAmount);
                PlayerData.instance.totalCoins += step;
                addAmount -= step;
                AudioManager.instance.PlayUiSound(uiSound.CoinCount);
                timer = 0;
                UpdateCoins();
                if (addAmount == 0)
                {
                    anim.SetTrigger("grow");
                }
            }
        }
        if(takeAmount > 0)
        {
            timer += Time.deltaTime;
            if (timer >= miniDelay)
            {
                // Each step takes the divisor chosen in TryToBuy, so a cost of 25 leaves in steps
                // of 5 and ends exactly at 0.
                PlayerData.instance.totalCoins -= maximoMultiplo;
                takeAmount -= maximoMultiplo;
                AudioManager.instance.PlayUiSound(uiSound.CoinCount);
                timer = 0;
                UpdateCoins();
                if (takeAmount == 0)
                {
                    anim.SetTrigger("grow");
                }
            }
        }
    }


    public void UpdateCoins()
    {
        // Leaves the label unchanged when no player data instance exists.
        if (PlayerData.instance != null)
        {
            coinDisplay.text = PlayerData.instance.totalCoins.ToString();
        }
    }

    /// <summary>
    /// Sound and the total are skipped when their instances are missing, but the grow animation
    /// plays regardless.
    /// </summary>
    public void AddCoin()
    {
        Debug.Log("Coins++");
        if (AudioManager.instance != null)
        {
            AudioManager.instance.PlayUiSound(uiSound.CoinCount);
        }
        anim.SetTrigger("grow");
        if (PlayerData.instance != null)
        {
            PlayerData.instance.totalCoins++;
            UpdateCoins();
        }
    }

    /// <summary>
    /// Only queues the amount; the total stays lower until Update finishes counting it in.
    /// </summary>
    public void AddCoins(int amount)
    {
        addAmount += amount;
    }

    public bool TryToBuy(int amount)
    {
        bool isValid = false;
        // Coins still counting down from an earlier purchase are already spent.
        if (PlayerData.instance.totalCoins - takeAmount >= amount)
        {
            // The step divides the whole remainder, so a countdown still running lands on 0 too.
            maximoMultiplo = CalculateMaximoMultiplo(takeAmount + amount);
            Debug.Log("Amount quedo en " + maximoMultiplo);
            takeAmount += amount;
            isValid = true;
            // With the time scale at 1, Time.deltaTime advances, which the countdown in Update
            // needs.
            Time.timeScale = 1;
        }
        else
        {
            NotMoney();
        }
        // False means nothing was queued and the not-enough-money feedback has already played.
        return isValid;
    }

    public void NotMoney()
    {
        PejeFrasesManager.instance.PlayFrase(PejeFrase.NoTeAlcanza);
        AudioManager.instance.PlayUiSound(uiSound.NotMoney);
        anim.SetTrigger("notmoney");
    }

    /// <summary>
    /// Returns the largest divisor of cantidad from 10 down to 1. For example, 30 gives 10, 21
    /// gives 7 and 13 gives 1.
    /// </summary>
    private int CalculateMaximoMultiplo(int cantidad)
    {
        for (int i = 10; i >= 1; i--)
        {
            if (cantidad % i == 0)
                return i;
        }

        return 1;
    }
}
