/*
 * Plays randomly chosen phrases on the AudioSource of the same GameObject, either at once or after
 * a delay. The immediate overload picks a random clip from the array that matches the PejeFrase
 * value. The delayed overload starts a coroutine that waits and then calls the immediate one.
 * Start assigns the static instance and the source, so calls made before Start find both null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PejeFrasesManager : MonoBehaviour {

    public static PejeFrasesManager instance;
    AudioSource source;

    public AudioClip[] Reganio, Dolor, Bienvenido, EstaBien, SubidoNivel, IntentaMejorar, LoEstasHaciendoBien, NoTeAlcanza, SeAcabo, DirectoAlDespeniadero, YAhoraQue;

    /// <summary>
    /// Carries the delay into FraseDelay, because starting a coroutine by name passes only one
    /// argument.
    /// </summary>
    float nextDelay;

    private void Start()
    {
        source = GetComponent<AudioSource>();
        instance = this;
    }

    public void PlayFrase(PejeFrase frase)
    {
        // The int overload of Random.Range excludes its upper bound, so every clip in the array
        // can be picked; each array needs at least one clip.
        switch (frase)
        {
            case PejeFrase.Reganio:
                source.PlayOneShot(Reganio[Random.Range(0, Reganio.Length)]);
                break;
            case PejeFrase.Dolor:
                source.PlayOneShot(Dolor[Random.Range(0, Dolor.Length)]);
                break;
            case PejeFrase.Bienvenido:
                source.PlayOneShot(Bienvenido[Random.Range(0, Bienvenido.Length)]);
                break;
            case PejeFrase.EstaBien:
                source.PlayOneShot(EstaBien[Random.Range(0, EstaBien.Length)]);
                break;
            case PejeFrase.SubidoNivel:
                source.PlayOneShot(SubidoNivel[Random.Range(0, SubidoNivel.Length)]);
                break;
            case PejeFrase.IntentaMejorar:
                source.PlayOneShot(IntentaMejorar[Random.Range(0, IntentaMejorar.Length)]);
                break;
            case PejeFrase.LoEstasHaciendoBien:
                source.PlayOneShot(LoEstasHaciendoBien[Random.Range(0, LoEstasHaciendoBien.Length)]);
                break;
            case PejeFrase.NoTeAlcanza:
                source.PlayOneShot(NoTeAlcanza[Random.Range(0, NoTeAlcanza.Length)]);
                break;
            case PejeFrase.SeAcabo:
                source.PlayOneShot(SeAcabo[Random.Range(0, SeAcabo.Length)]);
                break;
            case PejeFrase.DirectoAlDespeniadero:
                source.PlayOneShot(DirectoAlDespeniadero[Random.Range(0, DirectoAlDespeniadero.Length)]);
                break;
            case PejeFrase.YAhoraQue:
                source.PlayOneShot(YAhoraQue[Random.Range(0, YAhoraQue.Length)]);
                break;
        }
    }

    public void PlayFrase(PejeFrase frase, float delay)
    {
        nextDelay = delay;
        StartCoroutine("FraseDelay", frase);
    }

    IEnumerator FraseDelay(PejeFrase frase)
    {
        // WaitForSeconds is built during StartCoroutine's first step, so nextDelay is read before
        // another call can change it.
        yield return new WaitForSeconds(nextDelay);
        PlayFrase(frase);
    }

}
