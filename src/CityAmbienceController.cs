/*
 * Fades the ambience source toward a volume set by distance from zone 2 and can briefly duck the
 * music source. SetZone arms a fade that Update advances each frame until it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CityAmbienceController : MonoBehaviour {

    public AudioSource musicSource, source;

    public float attenuance, lerpSpeed;

    float initVolume, currentVolume, targetVolume;

    bool changingSound;

    float currentTime;

    public void SilenceMusic(float time)
    {
        StartCoroutine("SilenceMusicEnum", time);
    }
    IEnumerator SilenceMusicEnum(float delay)
    {
        musicSource.volume = 0.1f;
        yield return new WaitForSeconds(delay);
        musicSource.volume = 1f;
    }
	
	// Update is called once per frame
	void Update () {

        if (changingSound == true)
        {
            // lerpSpeed acts as the fade length in seconds; Lerp clamps t, so the fade ends
            // exactly on targetVolume.
            float t = (Time.time - currentTime) / lerpSpeed;
            source.volume = Mathf.Lerp(currentVolume, targetVolume, t);
            if (t >= 1)
                changingSound = false;
        }

    }

    public void SetZone(int zone)
    {
        // Zone 2 is loudest: with attenuance 0.2, zone 2 gives 0.6 and zone 0 gives 1 - 0.4 - 0.4
        // = 0.2.
        int d = Mathf.Abs(zone - 2);

        currentVolume = source.volume;
        targetVolume = 1 - (d * attenuance) - 0.4f;
        currentTime = Time.time;
        changingSound = true;
    }
}
