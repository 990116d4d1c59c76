/*
 * On enable, hides the lock overlay once the matching minigame record holds a score other than -1.
 */
using UnityEngine;
using UnityEngine.UI;


public class LockScript : MonoBehaviour {

    public int minigameIndex;

    private void OnEnable()
    {
        // minigameIndex is one-based: index 1 reads record 0.
        if(PlayerData.instance.minigameRecords[minigameIndex-1].intScore != -1)
        {
            this.gameObject.SetActive(false);
        }
    }
}
