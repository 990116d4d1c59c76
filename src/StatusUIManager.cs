/*
 * While the game isn't paused, redraws the six status bars from PlayerData every updatingTime
 * seconds. Each stat is on a 0 to 1000 scale and becomes a fillAmount from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusUIManager : MonoBehaviour {

    [Range(0.1f,60f)]
    public float updatingTime;

    public Image saludBar;
    public Image higieneBar;
    public Image estresBar;
    public Image energiaBar;
    public Image gobiernoBar;
    public Image hambreBar;

    /// <summary>
    /// Countdown in seconds to the next refresh. It doesn't move while GameManager.paused is true.
    /// </summary>
    private float timer;

    private void Start()
    {
        timer = updatingTime;
    }

    private void Update()
    {
        if (!GameManager.paused) {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                UpdateBars();
                timer = updatingTime;
                // LimitToZero runs after the bars are drawn in the same tick, so its effect
                // appears at the next refresh.
                PlayerData.instance.LimitToZero();
            }
        }
    }

    public void UpdateBars()
    {
        // Dividing by 1000f keeps the result fractional: higiene 250 gives 0.25. Image clamps
        // fillAmount to the 0 to 1 range.
        higieneBar.fillAmount = PlayerData.instance.higiene / 1000f;
        estresBar.fillAmount = PlayerData.instance.estres / 1000f;
        energiaBar.fillAmount = PlayerData.instance.energia / 1000f;
        gobiernoBar.fillAmount = PlayerData.instance.gobierno / 1000f;
        hambreBar.fillAmount = PlayerData.instance.hambre / 1000f;
        saludBar.fillAmount = PlayerData.instance.salud / 1000f;
    }

    /// <summary>
    /// Refreshes only the health bar, without waiting for the timer.
    /// </summary>
    public void UpdateHealthBar()
    {
        saludBar.fillAmount = PlayerData.instance.salud / 1000f;
    }
}
