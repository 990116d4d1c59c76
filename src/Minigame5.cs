/*
 * Goose game. StartGame unpauses time, adds stress, sets the static activeMinigame5 and starts the
 * goose falling. Each AddScore raises the score and fires effects on multiples: difficulty through
 * obstacleManager plus textGlobe every 5, a level-up sound every 10, and a praise phrase every 7.
 * GameOver runs once per run, freezes time, and passes the score and record flag to the shared UI.
 * Replay and GoToPalacio fall back to SceneManager when SceneControl is absent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Minigame5 : MonoBehaviour {
    public Minigame1UI ui;

    public Pool[] objectPools;
    public Ganso ganso;
    public GansoObstacleManager obstacleManager;
    public GameObject textGlobe;
    public CoinDisplay coinDisplay;
    float minXArea, maxXArea, heightArea;
    public static bool activeMinigame5 = false;
    int score = 0, coins = 0;

    private void Start() {
        GetInitParameters();
    }

    void IncreaseDifficulty() {

        if (PlayerData.instance != null) {
            PlayerData.instance.AddToStatus(50, StatusTypes.Estres);
        }

        // The obstacle manager's own difficulty step runs on every fifth point, after stress is
        // added.
        obstacleManager.IncreaseDifficulty();
        textGlobe.SetActive(true);
    }

    

    void GetInitParameters() {
        float dist = Mathf.Abs(Camera.main.transform.position.z);

        minXArea = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, dist)).x + 0.8f;
        maxXArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, dist)).x - 1.5f;
        heightArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, dist)).y;
    }

    public void StartGame() {
        if(AudioManager.instance != null) {
            AudioManager.instance.PlaySfxSound(sfxSound.InicioJuego);
        }
        
        Time.timeScale = 1;
        if (PlayerData.instance != null) {
            PlayerData.instance.AddToStatus(300, StatusTypes.Estres);
        }
        activeMinigame5 = true;
        ganso.StartFalling();
    }

    public void AddCoin() {
        coinDisplay.AddCoin();
    }

    public void AddScore() {
        score++;

        ui.UpdateScore(score);
        if (AudioManager.instance != null) {
            AudioManager.instance.PlaySfxSound(sfxSound.TocarCorazon);
        }
        

        // The multiples are checked independently, so several can fire at once: 35 hits both 5 and
        // 7, and 70 hits all three.
        if(score % 5 == 0) {
            IncreaseDifficulty();
        }

        if (score % 10 == 0) {
            if (AudioManager.instance != null) {
                AudioManager.instance.PlayUiSound(uiSound.LevelUp);
                // The phrase is gated on AudioManager as well, so it is skipped in scenes without
                // one.
                PejeFrasesManager.instance.PlayFrase(PejeFrase.SubidoNivel);
            }
            
        }
        
        if (score % 7 == 0) {
            if (AudioManager.instance != null) {
                PejeFrasesManager.instance.PlayFrase(PejeFrase.LoEstasHaciendoBien);
            }
            
        }
    }

    void CreateNewCoin() {
        GameObject obj = objectPools[0].GetObject();
        obj.SetActive(true);
    }

    

    public void GameOver() {
        if (activeMinigame5) {
            // Cleared first, so later calls, such as repeated collisions, do nothing.
            activeMinigame5 = false;

            if (AudioManager.instance != null) {
                AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
            }
            
            activeMinigame5 = false;
            // Time stays frozen until Replay or GoToPalacio sets it back to 1.
            Time.timeScale = 0;
            bool rec = false;
            if (PlayerData.instance != null) {
                // Passes 4 as the minigame id, the 0-based slot that LoadMinigame stores for
                // "minigame5".
                rec = PlayerData.instance.CheckMinigameScore(score, 4);
            }
            if (PlayerData.instance != null) {
                ui.EndGame(score, rec);
            }
            else {
                ui.EndGame(score, false);
            }
        }
    }

    public void Replay() {
        Time.timeScale = 1;
        if (SceneControl.instance != null) {
            SceneControl.instance.Reload();
        }
        else {
            // The fallback reloads by scene name, using the same "minigame" + index naming as
            // LoadMinigame.
            SceneManager.LoadScene("minigame5");
        }
        
    }

    public void GoToPalacio() {
        Time.timeScale = 1;
        if (SceneControl.instance != null) {
            SceneControl.instance.Load("Game");
        }
        else {
            SceneManager.LoadScene("Game");
        }
    }
}
