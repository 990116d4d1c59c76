/*
 * Runs a shower: TakeBath starts a coroutine that plays the water particles, waits as many seconds
 * as the selected shower head's benefit value, then reports the shower to StatusManager, clears
 * the soap flag, stops the water and leaves the bath through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BathManager : MonoBehaviour {
    public static BathManager instance;
    public bool enjabonado;
    public ParticleSystem water;

    private void Start() {
        water.Stop();
        instance = this;
    }

    private void Update() {
        if (Input.GetKeyDown(KeyCode.J)) //Codigo para debug
            enjabonado = true;
    }

    public void TakeBath() {
        StartCoroutine("TakingShower");
    }
    IEnumerator TakingShower() {
        water.Play(true);
        yield return new WaitForSeconds(GameData.instance.regaderas[PlayerData.instance.selectedRegadera].benefit);
        StatusManager.instance.Showered();
        enjabonado = false;
        water.Stop(true);
        GameManager.instance.ExitBath();
    }
}
