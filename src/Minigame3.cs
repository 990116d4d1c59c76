/*
 * Batting game. StartGame sets the static activeMinigame3 and starts ThrowBall, which waits 2 to 4
 * whole seconds, launches a pooled Ball from the cannon with a random z speed, and reschedules
 * itself. A tap or the H key swings the bat: after bateHitDelayTime the bat collider is enabled
 * for 0.15 s. A Ball passing its limit raises OnRebaseLimit, and each one counts as a strike; the
 * third strike ends the run. Every fifth throw awards five coins, adds stress and speeds up the
 * balls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Minigame3 : MonoBehaviour{
    public float bateHitDelayTime;

    public Transform cannonBall;
    public Minigame1UI ui;
    public Pool[] objectPools;
    public Animator pejeAnim;
    public CoinDisplay coinDisplay;
    float minXArea, maxXArea, heightArea;

    public static bool activeMinigame3 = false;
    public SphereCollider bateCol;
    public GameObject[] strikesIcons;
    bool hitting = false;
    int strikes = 0;
    int ballsThrowed = 0;
    int score = 0, coins = 0;
    float ballSpeed = -8;
    float minBallSpeed, maxBallSpeed;
    

    void OnEnable() {
        Ball.OnRebaseLimit += Strike;
    }

    void OnDisable() {
        Ball.OnRebaseLimit -= Strike;
    }

    private void Start() {
        GetInitParameters();
        // The speeds are negative, so balls travel toward negative z. min is the smaller magnitude
        // (6) and max the larger (10).
        minBallSpeed = -6;
        maxBallSpeed = -10;
    }

    IEnumerator ThrowBall() {
        // The integer overload of Random.Range excludes its max, so the delay is 2, 3 or 4
        // seconds.
        yield return new WaitForSeconds(Random.Range(2, 5));
        if (activeMinigame3) {
            GameObject obj = objectPools[0].GetObject();
            obj.GetComponent<Ball>().zSpeed = Random.Range(minBallSpeed, maxBallSpeed);
            obj.transform.position = cannonBall.position;
            obj.SetActive(true);
            // Rescheduled first, so the throw chain keeps running until activeMinigame3 is
            // cleared.
            StartCoroutine(ThrowBall());
            AudioManager.instance.PlaySfxSound(sfxSound.LanzarBola);

            ballsThrowed++;
            // Fires on throws 5, 10, 15 and so on.
            if(ballsThrowed % 5 == 0) {
                IncreaseDifficulty();
            }
        }
    }

    void IncreaseDifficulty() {
        AddCoin();
        AudioManager.instance.PlayVoiceSound(voiceSound.Bateando);
        if(PlayerData.instance != null) {
            PlayerData.instance.AddToStatus(50, StatusTypes.Estres);
        }
        
        // Adding 8% of a negative value increases its magnitude: -6 → -6.48 → -6.9984, and -10 →
        // -10.8.
        minBallSpeed += minBallSpeed * 0.08f;
        maxBallSpeed += maxBallSpeed * 0.08f;
    }

    void Update() {
        if (activeMinigame3) {
            if(Input.GetKeyDown(KeyCode.H)) {
                Hit();
            }


            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    Hit();
                }
            }
        }
    }

    void Hit() {

        // hitting is cleared only when EnableBat finishes, so taps during a swing are ignored.
        if (!hitting) {
            hitting = true;
            StartCoroutine("EnableBat");
            pejeAnim.SetTrigger("hit");
        }
    }

    void GetInitParameters() {
        AudioManager.instance.PlayVoiceSound(voiceSound.LaPejemonia);
        float dist = Mathf.Abs(Camera.main.transform.position.z);

        minXArea = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, dist)).x + 0.8f;
        maxXArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, dist)).x - 1.5f;
        heightArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, dist)).y;
    }

    public void StartGame() {
        AudioManager.instance.PlaySfxSound(sfxSound.InicioJuegoBase);
        AudioManager.instance.PlayVoiceSound(voiceSound.Bateando);
        if (PlayerData.instance != null) {
            PlayerData.instance.AddToStatus(300, StatusTypes.Estres);
        }

        activeMinigame3 = true;
        StartCoroutine("ThrowBall");
    }

    public void AddCoin() {
        coinDisplay.AddCoin();
        coinDisplay.AddCoin();
        coinDisplay.AddCoin();
        coinDisplay.AddCoin();
        coinDisplay.AddCoin();
    }

    public void AddScore() {
        AudioManager.instance.PlaySfxSound(sfxSound.Batazo);

        // Rolls 0–9, so the extra sound plays on 7, 8 or 9, about 30% of the time.
        if(Random.Range(0,10) > 6) {
            AudioManager.instance.PlaySfxSound(sfxSound.Ehh);
        }
        score++;
        ui.UpdateScore(score);
    }

    void GameOver() {
        AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
        activeMinigame3 = false;
        pejeAnim.SetTrigger("defeat");
        activeMinigame3 = false;
        // Without a PlayerData instance, the run counts as no record.
        bool newRec = PlayerData.instance != null && PlayerData.instance.CheckMinigameScore(score, 2);
        ui.EndGame(score, newRec);
    }

    void Strike() {
        // The guard keeps the icon index inside the array, while strikes keeps counting.
        if (strikes < strikesIcons.Length) {
            strikesIcons[strikes].SetActive(true);
        }
        AudioManager.instance.PlaySfxSound(sfxSound.Buu);
        AudioManager.instance.PlaySfxSound(sfxSound.Strike);

        strikes++;
        // Exact equality means only the third strike calls GameOver; later strikes do not repeat
        // it.
        if(strikes == 3) {
            GameOver();
        }
    }

    public void Replay() {
        SceneControl.instance.Reload();
    }

    public void GoToPalacio() {
        SceneControl.instance.Load("Game");
    }

    /// <summary>
    /// Delays the bat's hit window to match the swing, then closes it after 0.15 s and re-allows
    /// swings.
    /// </summary>
    IEnumerator EnableBat() {
        yield return new WaitForSeconds(bateHitDelayTime);
        bateCol.enabled = true;
        yield return new WaitForSeconds(0.15f);
        bateCol.enabled = false;
        hitting = false;
    }
}
