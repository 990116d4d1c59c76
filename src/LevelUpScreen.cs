/*
 * Each time the screen is enabled, it refreshes the level and new salary labels from PlayerData,
 * with the salary prefixed by "$".
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpScreen : MonoBehaviour
{
    public Text lvl;
    public Text newSalario;

    private void OnEnable()
    {
        lvl.text = PlayerData.instance.currentLvl.ToString();
        newSalario.text = "$" + PlayerData.instance.currentSueldo.ToString();
    }
}
