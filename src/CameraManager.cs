/*
 * Keeps exactly one of three cameras enabled. At start it picks the sleep camera when the player
 * is sleeping and the main camera otherwise; callers can switch at once or after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public Camera mainCam;
    public Camera showerCam;
    public Camera sleepCam;
    private float delay;

    private void Start()
    {
        if (PlayerData.instance.isSleeping)
        {
            SwitchTo(Cameras.Sleep);
        }
        else
        {
            SwitchTo(Cameras.Main);
        }
    }
    public void SwitchTo(Cameras cam)
    {
        // Each camera is enabled only when it matches the choice, so every other camera is turned
        // off in the same call.
        mainCam.enabled = (cam == Cameras.Main);
        showerCam.enabled = (cam == Cameras.Shower);
        sleepCam.enabled = (cam == Cameras.Sleep);
    }
    public void SwitchTo(Cameras cam, float _delay)
    {
        delay = _delay;
        StartCoroutine("switchToDelay", cam);
    }

    IEnumerator switchToDelay(Cameras cam)
    {
        yield return new WaitForSeconds(delay);
        SwitchTo(cam);
    }
}
