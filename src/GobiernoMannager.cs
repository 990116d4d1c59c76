/*
 * Runs a speech: after a ten-second wait it reports a score of (energia + higiene + salud) / 10 to
 * GameManager, so 240 gives 24, then cuts stress by 50 and stamps the session time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GobiernoMannager : MonoBehaviour {

    public void GiveSpeech() {
        StartCoroutine("Speech");
    }

    IEnumerator Speech() {
        yield return new WaitForSeconds(10);
        GameManager.instance.SpeechDone(EvaluateSpeech());
        PlayerData.instance.estres -= 50;
        PlayerData.instance.LimitToZero();
        PlayerData.instance.lastDiscursoSession = System.DateTime.Now;
    }

    float EvaluateSpeech() {
        float points = 0;

        points += PlayerData.instance.energia;
        points += PlayerData.instance.higiene;
        points += PlayerData.instance.salud;

        return points / 10;
    }
}
