/*
 * Shared UI for the minigame scenes. Each minigame script sends its running score to UpdateScore.
 * It calls EndGame when play stops, which fills in the final score, shows the end screen and
 * new-record badge, and plays a sound or phrase chosen by the result. LoadMinigame handles picking
 * a minigame: an unlocked one costs stats and loads its scene, while a locked one opens the buy
 * confirmation. Buy then spends coins for the remembered currentMini and calls LoadMinigame again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Minigame1UI : MonoBehaviour {

    public GameObject newRecord;
    public Animator rulesScreen;
    public Text score;
    public Text finalScore;
    public GameObject EndGameScreen;

    /// <summary>
    /// Latches EndGame so that a second call in the same run does not redraw the end screen or
    /// replay sounds. Nothing here resets it.
    /// </summary>
    bool gameEnded;

    public MinigameBuyConfirmation buyMinigameConfirm;
    /// <summary>
    /// The 1-based index from the last LoadMinigame call, used by Buy to pick the price and the
    /// record slot.
    /// </summary>
    int currentMini;

    public void UpdateScore(int newScore) {
        score.text = newScore.ToString();
    }

    public void EndGame(int score, bool newRec) {
        if(!gameEnded) {
            gameEnded = true;
            finalScore.text = score.ToString();
            EndGameScreen.SetActive(true);
            newRecord.SetActive(newRec);

            if(AudioManager.instance != null) {
                // A new record takes priority over everything else. Only a run that sets no record
                // and scores 0 gets the Reganio phrase; every other run gets
                // DirectoAlDespeniadero.
                if(newRec) {
                    AudioManager.instance.PlayUiSound(uiSound.NewRecord);
                    PejeFrasesManager.instance.PlayFrase(PejeFrase.LoEstasHaciendoBien, 1);
                }
                else if(score == 0) {
                    PejeFrasesManager.instance.PlayFrase(PejeFrase.Reganio, 1);
                }
                else {
                    PejeFrasesManager.instance.PlayFrase(PejeFrase.DirectoAlDespeniadero, 1);
                }
            }
        }
    }

    public void StartGame() {
        rulesScreen.SetTrigger("exit");
    }

    public void LoadMinigame(int minigameIndex) {
        // Minigames 4 and 5 set timeScale to 0 on game over, so it is restored here before another
        // scene loads.
        Time.timeScale = 1;
        currentMini = minigameIndex;

        if(GameManager.instance.tutorial != null) {
            if(GameManager.instance.tutorial.activeInHierarchy) {
                PlayerData.instance.hasAlreadyPlayedMinigameForTutorial = true;
            }
        }

        // minigameIndex is 1-based and the records are 0-based, so index 4 reads
        // minigameRecords[3]. An intScore of -1 is the value Buy replaces with 0, and it routes
        // the call to the purchase prompt.
        if (PlayerData.instance.minigameRecords[minigameIndex-1].intScore != -1) {
            AudioManager.instance.PlayUiSound(uiSound.Accept);
            // Every play that gets past the lock check costs 20 higiene and 30 energia, and
            // LimitToZero runs after both subtractions.
            PlayerData.instance.higiene -= 20;
            PlayerData.instance.energia -= 30;
            PlayerData.instance.LimitToZero();

            // Stores the 0-based slot, which RulesScren reads, while the scene name uses the
            // 1-based index: index 3 loads "minigame3".
            PlayerData.instance.loadedMinigame = minigameIndex - 1;
            SceneControl.instance.Load("minigame" + minigameIndex.ToString());
        }
        else {
            buyMinigameConfirm.gameObject.SetActive(true);
            buyMinigameConfirm.SetPrice(minigameIndex);
        }
    }

    public void Buy() {
        // If GameManager has no coin reference, it is looked up again by the object name
        // "CoinDisplay".
        if(GameManager.instance.coinMan == null) {
            GameManager.instance.coinMan = GameObject.Find("CoinDisplay").GetComponent<CoinDisplay>();
        }

        // Only minigames 4 and 5 are for sale, at 200 and 250 coins; any other currentMini does
        // nothing. On a successful purchase the record becomes 0, so the repeated LoadMinigame
        // call passes the lock check and charges stats.
        switch (currentMini) {
            case 4:
                if(GameManager.instance.coinMan.TryToBuy(200)) {
                    PlayerData.instance.minigameRecords[3].intScore = 0;
                    buyMinigameConfirm.gameObject.SetActive(false);
                    LoadMinigame(currentMini);
                }
                break;

            case 5:
                if(GameManager.instance.coinMan.TryToBuy(250)) {
                    PlayerData.instance.minigameRecords[4].intScore = 0;
                    buyMinigameConfirm.gameObject.SetActive(false);
                    LoadMinigame(currentMini);
                }
                break;
        }
    }
}
