/*
 * Snake-style game. Swipe events from MiniGestureRecognizer, or arrow keys while the static
 * activeMinigame4 is set, queue turns on trainFront. Each collected piece calls PieceCollected and
 * then AddScore, which grows score and tailLenght. Every 15 pieces the level resets: trainFront is
 * reinitialised, the trees are reactivated, tailLenght is zeroed, "shower"-tagged objects are
 * destroyed, and a pooled coin appears. GameOver freezes time, so Replay and GoToPalacio set
 * timeScale back to 1 before loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class Minigame4 : MonoBehaviour{
    public GameObject partPrefab;
    public Minigame1UI ui;
    public Pool[] objectPools;
    public GameObject[] trees;
    public SnakePart trainFront;
    public CoinDisplay coinDisplay;
    float minXArea, maxXArea, heightArea;

    public static bool activeMinigame4 = false;



    /// <summary>
    /// Counts pieces since the last level reset, unlike score, which keeps growing; it drives the
    /// 15-piece level step.
    /// </summary>
    public int tailLenght = 0;
    int score = 0, coins = 0;

    void OnEnable() {
        // These static events are unsubscribed in OnDisable in the same order, so they do not call
        // into a disabled instance.
        MiniGestureRecognizer.SwipeUp += SU;
        MiniGestureRecognizer.SwipeDown += SD;
        MiniGestureRecognizer.SwipeRight += SR;
        MiniGestureRecognizer.SwipeLeft += SL;
    }

    void OnDisable() {
        MiniGestureRecognizer.SwipeUp -= SU;
        MiniGestureRecognizer.SwipeDown -= SD;
        MiniGestureRecognizer.SwipeRight -= SR;
        MiniGestureRecognizer.SwipeLeft -= SL;
    }

    void Start() {
        GetInitParameters();
    }

    void SU() {
        trainFront.AddTurn(SnakeDirection.Up);
    }

    void SD() {
        trainFront.AddTurn(SnakeDirection.Down);
    }

    void SR() {
        trainFront.AddTurn(SnakeDirection.Right);
    }
    
    void SL() {
        trainFront.AddTurn(SnakeDirection.Left);
    }

    void IncreaseDifficulty() {
        trainFront.Reinit();
        for (int i = 0; i < trees.Length; i++) {
            trees[i].SetActive(true);
        }

        tailLenght = 0;

        // FindGameObjectsWithTag returns only active objects, and Destroy takes effect at the end
        // of the frame.
        GameObject[] showers = GameObject.FindGameObjectsWithTag("shower");
        foreach (GameObject shower in showers) {
            Destroy(shower);
        }

        if (PlayerData.instance != null) {
            PlayerData.instance.AddToStatus(50, StatusTypes.Estres);
        }
        
    }

    void Update() {
        if (activeMinigame4) {
            if (Input.GetKeyDown(KeyCode.UpArrow)) {
                SU();
            }
            if (Input.GetKeyDown(KeyCode.DownArrow)) {
                SD();
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow)) {
                SL(); 
            }
            if (Input.GetKeyDown(KeyCode.RightArrow)) {
                SR();
            }
        }
    }

    void GetInitParameters() {
        float dist = Mathf.Abs(Camera.main.transform.position.z);

        minXArea = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, dist)).x + 0.8f;
        maxXArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, dist)).x - 1.5f;
        heightArea = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, dist)).y;
    }

    public void StartGame() {
        AudioManager.instance.PlaySfxSound(sfxSound.InicioJuego);
        // GameOver leaves timeScale at 0, and that persists across a reload, so StartGame resets
        // it.
        Time.timeScale = 1;
        if (PlayerData.instance != null) {
            PlayerData.instance.AddToStatus(300, StatusTypes.Estres);
        }
        activeMinigame4 = true;
        trainFront.StartMoving();
    }

    public void AddCoin() {
        coinDisplay.AddCoin();
    }

    public void AddScore() {
        tailLenght++;

        score++;
        ui.UpdateScore(score);
        AudioManager.instance.PlaySfxSound(sfxSound.TocarCorazon);
        
        

        // Rolls 0–9, so the phrase plays on 8 or 9, about 20% of the time.
        if (Random.Range(0, 10) > 7) {
            PejeFrasesManager.instance.PlayFrase(PejeFrase.LoEstasHaciendoBien);
        }

        // Piece 15 triggers a level-up and resets tailLenght to 0, so the next one comes at piece
        // 30 overall.
        if(tailLenght % 15 == 0) {
            AudioManager.instance.PlayUiSound(uiSound.LevelUp);
            PejeFrasesManager.instance.PlayFrase(PejeFrase.SubidoNivel);
            CreateNewCoin();
            IncreaseDifficulty();
        }
    }

    void CreateNewCoin() {
        // The coin keeps whatever position the pool gave it; none is set here.
        GameObject obj = objectPools[0].GetObject();
        obj.SetActive(true);
    }

    void SpawnPart() {
        Vector3 pos = new Vector3(Random.Range(-3, 3), Random.Range(-6, 6), 0);
    }

    public void GameOver() {
        // After the first call this guard makes later calls, such as extra collisions, do nothing.
        if (activeMinigame4) {
            activeMinigame4 = false;

            if(AudioManager.instance != null) {
                AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
            }
            
            activeMinigame4 = false;
            // Freezes time-scaled movement while the end screen is shown.
            Time.timeScale = 0;
            bool rec = false;
            if (PlayerData.instance != null) {
                rec = PlayerData.instance.CheckMinigameScore(score, 3);
            }
            ui.EndGame(score, rec);
        }
    }

    public void Replay() {
        Time.timeScale = 1;
        SceneControl.instance.Reload();
    }

    public void GoToPalacio() {
        Time.timeScale = 1;
        SceneControl.instance.Load("Game");
    }

    public void PieceCollected() {
        AddScore();
    }
}
