/*
 * Shows an Image fill that grows from empty to full over a given number of seconds, then hides
 * itself along with its frame and title. Each ShowWaiting call restarts the bar from zero. Only
 * the overload that takes text shows the title; the other one hides it. Start hides all three
 * parts until the first call.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaitingBar : MonoBehaviour
{
    public Text title;
    public Image fill;
    Image frame;

    float totalTime;
    float timer;
    bool showing;
    // Start is called before the first frame update
    void Start()
    {
        frame = GetComponent<Image>();
        fill.enabled = false;
        frame.enabled = false;
        title.enabled = false;
    }

    public void ShowWaiting(float time) {
        totalTime = time;
        timer = 0.0f;
        showing = true;
        fill.enabled = true;
        frame.enabled = true;
        fill.fillAmount = 0;
        title.enabled = false;
    }

    public void ShowWaiting(float time, string tex)
    {
        totalTime = time;
        timer = 0.0f;
        showing = true;
        fill.enabled = true;
        frame.enabled = true;
        fill.fillAmount = 0;
        title.enabled = true;
        title.text = tex;
    }

    // Update is called once per frame
    void Update()
    {
        if (showing && !GameManager.paused) {
            // timer is a 0–1 fraction: each frame adds deltaTime / totalTime, so a totalTime of 4
            // at 60 fps adds about 0.0042 per frame and finishes after about 4 seconds. Progress
            // stops while GameManager.paused is set.
            timer += Time.deltaTime / totalTime;
            fill.fillAmount = timer;
            if (timer >= 1.0f) {
                showing = false;
                fill.enabled = false;
                frame.enabled = false;
                title.enabled = false;
            }
        }
    }
}
