/*
 * Drives the character's eye animator. At start it sets the eye texture offset and the open or
 * closed state from whether the player sleeps. Later states map to animator triggers, and while
 * idle a countdown fires a blink at random intervals between the two bounds.
 */
using UnityEngine;

public class PejeEyes : MonoBehaviour
{
    public Animator anim;
    public MeshRenderer rend;
    private bool isIdle;
    public float minBlinkTime;
    public float maxBlinkTime;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        timer = Random.Range(minBlinkTime, maxBlinkTime);
        if (PlayerData.instance.isSleeping)
        {
            // sharedMaterial changes the material asset that every renderer using it shares, not a
            // per-object copy.
            rend.sharedMaterial.mainTextureOffset = new Vector2(0, .22f);
            anim.SetTrigger("close");
        }
        else
        {
            rend.sharedMaterial.mainTextureOffset = new Vector2(0, .7f);
            anim.SetTrigger("open");
            isIdle = true;
        }
    }

    public void SetState(Animstates state)
    {
        // Only Idle and Wake keep blinking; every other state stops it.
        isIdle = false;
        switch (state)
        {
            case Animstates.Idle:
                anim.SetTrigger("open");
                isIdle = true;
                break;
            case Animstates.Lay:
                anim.SetTrigger("sleep");
                break;
            case Animstates.Wake:
               
                anim.SetTrigger("awake");
                isIdle = true;
                // Waits a fixed 5 seconds before the first blink after waking.
                timer = 5;
                break;
            case Animstates.Shower:
                anim.SetTrigger("close");
                break;
            case Animstates.Sleep:
                anim.SetTrigger("close");
                break;
        }
        Debug.Log("Set anim " + state);
    }

    public void SetAnim(string an)
    {
        // Any named animation turns blinking on, with a 10 second wait before the first blink.
        isIdle = true;
        timer = 10;
        anim.SetTrigger(an);
        
    }

    public void Update()
    {
        if(isIdle)
        {
            timer -= Time.deltaTime;
            if(timer <= 0)
            {
                timer = Random.Range(minBlinkTime, maxBlinkTime);
                anim.SetTrigger("blink");
            }
        }
    }
}
