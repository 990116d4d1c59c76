/*
 * Shows level, salary and XP progress, and levels the player up as XP arrives through
 * PlayerData.onAddedTostatus. The threshold grows logarithmically with level and XP past it
 * carries over. Each level adds 30 to the salary and opens the level-up screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpManager : MonoBehaviour
{
    public CityAmbienceController music;
    public GameObject levelUpScreen;
    public Text currentLvlTxt;
    public Image lvlBar;
    public Text sueldoDisplay;

    private float nextLvlXp;

    private void OnEnable()
    {
        SetVariables();
        UpdateBar();
        // Taken off first, so reopening the panel does not count each XP gain twice.
        PlayerData.onAddedTostatus -= AddedXp;
        PlayerData.onAddedTostatus += AddedXp;
    }

    private void OnDestroy()
    {
        PlayerData.onAddedTostatus -= AddedXp;
    }

    private void SetVariables()
    {
        // This is the natural log. Level 1 gives (ln 3 + 1) × 1000 ≈ 2099 XP, and level 2 gives
        // (ln 6 + 1) × 1000 ≈ 2792.
        nextLvlXp = (Mathf.Log(PlayerData.instance.currentLvl * 3) + 1) * 1000;
        Debug.Log("Next lvl at " + nextLvlXp);
    }

    private void UpdateBar()
    {
        currentLvlTxt.text = PlayerData.instance.currentLvl.ToString();
        sueldoDisplay.text = "Sueldo Actual: $" + PlayerData.instance.currentSueldo.ToString();
        lvlBar.fillAmount = PlayerData.instance.totalXp / nextLvlXp;
    }

    public void AddedXp(int newXp)
    {
        if(newXp + PlayerData.instance.totalXp < nextLvlXp)
        {
            PlayerData.instance.totalXp += newXp;
            UpdateBar();
        }
        else
        {
            // At most one level is gained per call. With 2000 XP at level 1 and 300 added, 201.4
            // carries into level 2.
            float sobrante = newXp + PlayerData.instance.totalXp - nextLvlXp;
            PlayerData.instance.totalXp = sobrante;
            LevelUp();
        }
    }

    private void LevelUp()
    {
        PejeFrasesManager.instance.PlayFrase(PejeFrase.SubidoNivel);
        AudioManager.instance.PlayUiSound(uiSound.LevelUp);
        PlayerData.instance.currentSueldo += 30;
        PlayerData.instance.currentLvl++;
        music.SilenceMusic(2);
        SetVariables();
        UpdateBar();
        levelUpScreen.SetActive(true);
    }
}
