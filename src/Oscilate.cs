/*
 * Sways its object sideways while oscilateX is set: each frame it moves
 * sin(timer·freq)·amplitude·deltaTime, so the sideways velocity follows a sine wave. OnEnable
 * restarts the timer and, if randomize is set, picks a new freq and amplitude.
 */
using UnityEngine;

public class Oscilate : MonoBehaviour {
    public bool randomize;
    public bool oscilateX;
    public float maxFreq, minFreq;
    public float freq;
    public float amplitude;
    public float maxAmplitude, minAmplitude;
    float timer;

    void OnEnable() {
        timer = 0;
        if (randomize) {
            freq = Random.Range(minFreq, maxFreq);
            amplitude = Random.Range(minAmplitude, maxAmplitude);
        }
    }
    
    void Update() {
        if (oscilateX) {
            timer += Time.deltaTime;
            transform.Translate(Vector3.right * Mathf.Sin(timer * freq) * amplitude * Time.deltaTime);
        }
    }
}
