/*
 * Drives the pet model. Each public method pairs a voice line, animation or clothing change with a
 * move through PejePositionsManager, and most end by refreshing the humor state. Sleep and Wakeup
 * add a delayed second move; its delay, speed and target are kept in fields that PosWithDelay
 * reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Peje : MonoBehaviour
{
    PejeAnimationManager anims;
    public PejeHumorManager humor;
    /// <summary>
    /// Public because GameManager moves the pet through it directly. Start overwrites it with the
    /// component on this object.
    /// </summary>
    public PejePositionsManager posi;
    PejeClothManager cloths;
    float moveDelayTime;
    float moveSpeed;
    Positions movePos;


    private void Start()
    {
        anims = GetComponent<PejeAnimationManager>();
        posi = GetComponent<PejePositionsManager>();
        cloths = GetComponent<PejeClothManager>();
        humor = GetComponent<PejeHumorManager>();
    }

    public void TakingConsulta()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.Consulta);
        posi.MoveTo(Positions.Consulta);
    }

    public void EndConsulta()
    {
        posi.MoveTo(Positions.Default);
        humor.SetState();
    }


    public void Sleep()
    {
        // Snaps into the lying position almost at once, then after 2 seconds moves to the sleep
        // spot at speed 3.
        posi.MoveTo(Positions.Lay, 0.01f);
        anims.SetAnim(Animstates.Lay);
        moveDelayTime = 2;
        moveSpeed = 3;
        movePos = Positions.Sleep;
        StartCoroutine("PosWithDelay");
    }

    public void Wakeup()
    {
        anims.SetAnim(Animstates.Wake);
        moveDelayTime = 0.2f;
        moveSpeed = 1;
        movePos = Positions.Default;
        humor.SetState();
        StartCoroutine("PosWithDelay");
    }

    public void PrepairBath()
    {
        cloths.Strip();
        posi.MoveTo(Positions.Shower, 0.001f);
    }

    public void Shower()
    {
        anims.SetAnim(Animstates.Shower );
    }

    public void ExitBath()
    {
        cloths.Dress();
        anims.SetAnim(Animstates.Idle);
        posi.MoveTo(Positions.Default, 0.001f);
        humor.SetState();
    }

    public void Speech()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.Discurso);
        anims.SetAnim(Animstates.Speech);
    }

    public void EndSpeech()
    {
        anims.SetAnim(Animstates.Idle);
        humor.SetState();
    }

    IEnumerator PosWithDelay()
    {
        // The delay is fixed when the wait starts, but target and speed are read after it. So a
        // Sleep and a Wakeup started close together both move to whichever target was set last.
        yield return new WaitForSeconds(moveDelayTime);
        posi.MoveTo(movePos, moveSpeed);
    }

    public void Eat()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.Eat);
        anims.SetAnim(Animstates.Eat);
        humor.SetState();
    }

    public void Medicate()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.Medicate);
        // Reuses the eating animation, with its own voice line.
        anims.SetAnim(Animstates.Eat);
        humor.SetState();
    }

    public void No()
    {
        AudioManager.instance.PlayVoiceSound(voiceSound.No);
        anims.SetAnim(Animstates.No);
        humor.SetState();
    }

    public void Hit(bool isHead)
    {
        if (isHead)
        {
            anims.SetAnim(Animstates.HitHead);
        }
        else
        {
            anims.SetAnim(Animstates.HitBody);
        }
    }

}
