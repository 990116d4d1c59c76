/*
 * Plays game audio through three AudioSources. UI and sfx requests name a clip by an enum value,
 * and that clip is loaded from Resources once and cached for its category. Voice requests pick a
 * random clip from arrays filled in the inspector. Start publishes the component as the static
 * instance, keeps it across scene loads and creates both caches, so the play methods rely on Start
 * having run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it stays null until this component's first frame; a later AudioManager
    /// overwrites it.
    /// </summary>
    public static AudioManager instance;
    public AudioSource uiSource, voiceSource, sfxSource;
    public AudioClip[] eat, medicate, consulta, medicated, no, discurso, baniarse, dormir, bostezar, despertar, pesadilla, abrazosNoBalazos, frijolConGorgojo, pejemonia, bateando, ay;

    Dictionary<string, AudioClip> uiSounds, sfxSounds;

    private void Start()
    {
        instance = this;
        // Keeps the whole GameObject alive across scene loads, so the instance and both caches
        // survive a scene change.
        DontDestroyOnLoad(this);

        uiSounds = new Dictionary<string, AudioClip>();
        sfxSounds = new Dictionary<string, AudioClip>();
    }

    public void PlayUiSound(uiSound sound)
    {
        // The enum value's name doubles as the resource file name; PlayOneShot lets several clips
        // overlap on the one source.
        AudioClip sonido = GetUiClip(sound.ToString());
        if(sonido != null)
            uiSource.PlayOneShot(sonido);
    }
    public void PlayVoiceSound(voiceSound sound)
    {
        // Each case picks uniformly from its array, because the int overload of Random.Range
        // excludes its upper bound; each array needs at least one clip, and a value with no case
        // plays nothing.
        switch (sound)
        {
            case voiceSound.Eat:
                voiceSource.PlayOneShot(eat[Random.Range(0, eat.Length)]);
                break;
            case voiceSound.Medicate:
                voiceSource.PlayOneShot(medicate[Random.Range(0, medicate.Length)]);
                break;
            case voiceSound.Consulta:
                voiceSource.PlayOneShot(consulta[Random.Range(0, consulta.Length)]);
                break;
            case voiceSound.Medicated:
                voiceSource.PlayOneShot(medicated[Random.Range(0, medicated.Length)]);
                break;
            case voiceSound.No:
                voiceSource.PlayOneShot(no[Random.Range(0, no.Length)]);
                break;
            case voiceSound.Discurso:
                voiceSource.PlayOneShot(discurso[Random.Range(0, discurso.Length)]);
                break;
            case voiceSound.Baniarse:
                voiceSource.PlayOneShot(baniarse[Random.Range(0, baniarse.Length)]);
                break;
            case voiceSound.Dormir:
                voiceSource.PlayOneShot(dormir[Random.Range(0, dormir.Length)]);
                break;
            case voiceSound.Bostezar:
                voiceSource.PlayOneShot(bostezar[Random.Range(0, bostezar.Length)]);
                break;
            case voiceSound.Despertar:
                voiceSource.PlayOneShot(despertar[Random.Range(0, despertar.Length)]);
                break;
            case voiceSound.Pesadilla:
                voiceSource.PlayOneShot(pesadilla[Random.Range(0, pesadilla.Length)]);
                break;
            case voiceSound.AbrazosNoBalazos:
                voiceSource.PlayOneShot(abrazosNoBalazos[Random.Range(0, abrazosNoBalazos.Length)]);
                break;
            case voiceSound.FrijolConGorgojo:
                voiceSource.PlayOneShot(frijolConGorgojo[Random.Range(0, frijolConGorgojo.Length)]);
                break;
            // LaPejemonia draws from the pejemonia array.
            case voiceSound.LaPejemonia:
                voiceSource.PlayOneShot(pejemonia[Random.Range(0, pejemonia.Length)]);
                break;
            case voiceSound.Bateando:
                voiceSource.PlayOneShot(bateando[Random.Range(0, bateando.Length)]);
                break;
            case voiceSound.Ay:
                voiceSource.PlayOneShot(ay[Random.Range(0, ay.Length)]);
                break;
        }
    }

    public void PlaySfxSound(sfxSound sound)
    {
        AudioClip sonido = GetSfxClip(sound.ToString());
        if (sonido != null)
            sfxSource.PlayOneShot(sonido);
    }

    AudioClip GetUiClip(string name)
    {
        AudioClip clip;
        // Only successful loads are cached, so a missing clip is searched for and warned about
        // again on every request.
        if (uiSounds.TryGetValue(name, out clip)) 
        {
            return clip;
        }

        // A value named X loads Sounds/UI/X from any Resources folder; the cast throws if the
        // asset found there is not an AudioClip.
        clip = (AudioClip)Resources.Load("Sounds/UI/" + name);
        if (clip != null)
        {
            uiSounds.Add(name, clip);
            return clip;
        }
        else
        {
            Debug.LogWarning("Couldnt load " + name + " AudioClip");
            return null;
        }
    }

    AudioClip GetSfxClip(string name)
    {
        AudioClip clip;
        if (sfxSounds.TryGetValue(name, out clip))
        {
            return clip;
        }

        // Same scheme as GetUiClip but under Sounds/Sfx/ with its own cache, so a UI clip and an
        // sfx clip may share a name.
        clip = (AudioClip)Resources.Load("Sounds/Sfx/" + name);
        if (clip != null)
        {
            sfxSounds.Add(name, clip);
            return clip;
        }
        else
        {
            Debug.LogWarning("Couldnt load " + name + " AudioClip");
            return null;
        }
    }
}
