/*
 * On Start, fills the rules panel from GameData info and the player's record for the 0-based
 * loadedMinigame set by LoadMinigame. Without PlayerData the texts stay as they are. StartGame
 * only hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RulesScren : MonoBehaviour {
    public Text title;
    public Text rules;
    public Text best;
    public Text instructions;
    MinigameInfo info;

    // Use this for initialization
    void Start () {
        SetInfo();
    }
	
    void SetInfo() {
        if (PlayerData.instance != null) {
            info = GameData.instance.minigamesInfo[PlayerData.instance.loadedMinigame];
            title.text = info.title;
            rules.text = info.rules;
            instructions.text = info.instructions;
            best.text = PlayerData.instance.minigameRecords[PlayerData.instance.loadedMinigame].intScore.ToString();
        }
    }

    public void StartGame() {
        gameObject.SetActive(false);
    }
}
