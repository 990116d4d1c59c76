/*
 * A trigger set up in the inspector that forwards the chosen UI, sfx or voice value to
 * AudioManager, with type deciding which of the three is used.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

    public uiSound ui;
    public sfxSound sfx;
    public voiceSound voice;
    public SoundType type;
    public string sound;

    public void PlayAudio()
    {
        // Nothing plays until the manager's Start has set the instance.
        if (AudioManager.instance != null)
        {
            switch (type)
            {
                case SoundType.SFX:
                    AudioManager.instance.PlaySfxSound(sfx);
                    break;
                case SoundType.UI:
                    AudioManager.instance.PlayUiSound(ui);
                    break;
                case SoundType.Voice:
                    AudioManager.instance.PlayVoiceSound(voice);
                    break;
            }
        }

    }
}
