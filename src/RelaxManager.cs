/*
 * Opens minigames from the relax menu and sells the locked ones. LoadMinigame starts an unlocked
 * minigame, costing 20 hygiene and 30 energy and loading its scene, or opens the purchase dialog
 * for a locked one; Buy then charges coins, unlocks the game and starts it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RelaxManager : MonoBehaviour
{
    public MinigameBuyConfirmation buyMinigameConfirm;

    public GameObject[] locks;

    private int currentMini;

    public void ViewMinigames()
    {
        GameManager.instance.OpenMinigames();
    }

    public void LoadMinigame(int minigameIndex)
    {
        currentMini = minigameIndex;
        if (GameManager.instance.tutorial != null && GameManager.instance.tutorial.activeInHierarchy)
            PlayerData.instance.hasAlreadyPlayedMinigameForTutorial = true;
        
        // minigameIndex counts from 1, and a record score of -1 marks a locked game; minigame 4
        // reads minigameRecords[3] and loads scene "minigame4".
        if (PlayerData.instance.minigameRecords[minigameIndex - 1].intScore != -1)
        {
            AudioManager.instance.PlayUiSound(uiSound.Accept);
            PlayerData.instance.higiene -= 20;
            PlayerData.instance.energia -= 30;
            PlayerData.instance.LimitToZero();
            PlayerData.instance.loadedMinigame = minigameIndex - 1;
            SceneControl.instance.Load("minigame" + minigameIndex);
        }
        else
        {
            buyMinigameConfirm.gameObject.SetActive(true);
            buyMinigameConfirm.SetPrice(minigameIndex);
        }
    }

    public void Buy()
    {
        // currentMini was kept by LoadMinigame. Setting the score to 0 unlocks the game, so the
        // repeated LoadMinigame call passes its check and starts it; locks[0] and locks[1] belong
        // to minigames 4 and 5.
        switch (currentMini)
        {
            case 4:
                if (GameManager.instance.coinMan.TryToBuy(200))
                {
                    PlayerData.instance.minigameRecords[3].intScore = 0;
                    buyMinigameConfirm.gameObject.SetActive(false);
                    LoadMinigame(currentMini);
                    locks[0].SetActive(false);
                }
                break;
            case 5:
                if (GameManager.instance.coinMan.TryToBuy(250))
                {
                    PlayerData.instance.minigameRecords[4].intScore = 0;
                    buyMinigameConfirm.gameObject.SetActive(false);
                    LoadMinigame(currentMini);
                    locks[1].SetActive(false);
                }
                break;
            default:
                break;
        }
    }
}
