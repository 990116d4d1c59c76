/*
 * Deactivates its GameObject disableTime seconds after each activation, because OnEnable restarts
 * the countdown every time.
 */
using UnityEngine;

public class DisableTimer : MonoBehaviour
{
    public float disableTime;
    float timer;

    private void OnEnable()
    {
        timer = disableTime;
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if (timer <= 0.0f) {
            this.gameObject.SetActive(false);
        }
    }
}
