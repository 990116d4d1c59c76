/*
 * Tap game. StartGame starts three self-rescheduling coroutines that drop objects from pools 0, 1
 * and 2 (the bug, bean and coin timers) at random x positions along the top edge. Tapping a
 * "Bullet" collider scores, tapping a "Hearth" one ends the run, and tapping a "Coin" one adds a
 * coin. The static startDropingMini2 flag gates spawning and scoring, and game over clears it. A
 * MovingElement falling past its limit raises OnRebaseLimit, which also ends the run through
 * BugPassed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Minigame2 : MonoBehaviour {
    public Minigame1UI ui;
    
    public Pool[] objectPools;
    public CoinDisplay coinDisplay;
    float minXArea, maxXArea, heightArea;
    /// <summary>
    /// Static, so it keeps its value across scene loads. StartGame sets it, and only the game-over
    /// paths clear it.
    /// </summary>
    public static bool startDropingMini2 = false;

    float bugMaxTime, beanMaxTime, coinMaxTime;
    int score = 0;
    int coins = 0;

    void OnEnable() {
        // The event is static, so it is removed in OnDisable to stop it calling into a disabled
        // instance.
        MovingElement.OnRebaseLimit += BugPassed;
    }

    void OnDisable() {
        MovingElement.OnRebaseLimit -= BugPassed;
    }

    void Start() {
        GetInitParameters();
    }
    
    void Update() {
        if (Input.touchCount > 0) {
            // Only the first touch in its Began phase counts, and the ray is cast at most 100
            // units from the camera.
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);

                if (Physics.Raycast(ray, out hit, 100)) {
                    if (hit.collider.tag == "Bullet") {
                        AudioManager.instance.PlaySfxSound(sfxSound.Aplastar);
                        AddBug();
                        // Smash is sent to the first child, so the prefab tagged "Bullet" must
                        // have its receiving component on child 0.
                        hit.collider.gameObject.transform.GetChild(0).SendMessage("Smash");
                    }
                    else if (hit.collider.tag == "Hearth") {
                        AddBean();
                        hit.collider.gameObject.SetActive(false);
                    }
                    else if (hit.collider.tag == "Coin") {
                        AddCoin();
                        hit.collider.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    void GetInitParameters() {
        AudioManager.instance.PlayVoiceSound(voiceSound.FrijolConGorgojo);
        float dist = Mathf.Abs(Camera.main.transform.position.z);

        // The top-left and top-right screen corners are mapped to world space on the z = 0 plane,
        // then inset 0.8 on the left and 1.5 on the right. heightArea is the y of the top edge.
        minXArea = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, dist)).x + 0.8f;
        maxXArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, dist)).x - 1.5f;
        heightArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height, dist)).y;

        bugMaxTime = 1.5f;
        beanMaxTime = 3f;
        coinMaxTime = 9;
    }

    public void StartGame() {
        AudioManager.instance.PlaySfxSound(sfxSound.InicioJuego);
        startDropingMini2 = true;
        PlayerData.instance.AddToStatus(300, StatusTypes.Estres);
        StartCoroutine(DropObject(bugMaxTime, 0));
        StartCoroutine(DropObject(beanMaxTime, 1));
        StartCoroutine(DropObject(coinMaxTime, 2));
    }

    IEnumerator DropObject(float maxTime, int type) {
        // Each wait is random between 0.3 and maxTime, so the bug chain starts at 0.3 to 1.5 s.
        yield return new WaitForSeconds(Random.Range(0.3f, maxTime));
        if (startDropingMini2) {
            GameObject obj = objectPools[type].GetObject();
            obj.transform.position = new Vector3(Random.Range(minXArea, maxXArea), heightArea, 0);
            obj.SetActive(true);

            if(type == 2) {
                IncreaseDifficulty();
            }
            
            // The chain keeps itself going until the flag is cleared, then stops after its next
            // wait.
            StartCoroutine(DropObject(maxTime, type));
        }
    }

    void IncreaseDifficulty() {
        PlayerData.instance.AddToStatus(50, StatusTypes.Estres);
        // Each coin drop cuts bugMaxTime by 20%, down to a floor of 0.3: 1.5 → 1.2 → 0.96 → 0.768.
        bugMaxTime -= bugMaxTime * 0.2f;
        if (bugMaxTime < 0.3f) {
            bugMaxTime = 0.3f;
        }
    }

    public void AddCoin() {
        if (startDropingMini2) {
            coinDisplay.AddCoin();
        }
    }

    public void AddBug() {
        if (startDropingMini2) {
            score++;
            ui.UpdateScore(score);
        }
    }

    public void AddBean() {
        if (startDropingMini2) {
            // The flag is cleared before GameOver, so further bean taps in this run cannot end the
            // game again.
            startDropingMini2 = false;
            GameOver();
        }
    }

    void GameOver() {
        AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
        startDropingMini2 = false;
        // Passes 1 as the minigame id, the same 0-based slot that LoadMinigame stores for
        // "minigame2".
        bool rec = PlayerData.instance.CheckMinigameScore(score, 1);
        ui.EndGame(score, rec);
    }

    void BugPassed() {
        if (startDropingMini2) {
            GameOver();
        }
    }

    public void Replay() {
        SceneControl.instance.Reload();
    }

    public void GoToPalacio() {
        SceneControl.instance.Load("Game");
    }
}
