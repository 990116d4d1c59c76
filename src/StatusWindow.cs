/*
 * Each time the status window is enabled, fills its labels from PlayerData: level, current and
 * next salary, XP against the level threshold, six stats out of 1000, and the current humor.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusWindow : MonoBehaviour
{
    //labels
    public Text lvl;
    public Text sueldoActual;
    public Text sueldoSig;
    public Text xp;
    public Text salud;
    public Text hambre;
    public Text gobierno;
    public Text relajacion;
    public Text energia;
    public Text higiene;
    public Text humor;


    #region Unity Methods
    private void OnEnable()
    {
        SetStatusWindow();
    }
    #endregion

    #region Auxiliar Methods

    private void SetStatusWindow()
    {
        lvl.text = PlayerData.instance.currentLvl.ToString();
        sueldoActual.text = PlayerData.instance.currentSueldo.ToString();
        // The next salary is shown as the current one plus 30: 120 shows 150.
        sueldoSig.text = (PlayerData.instance.currentSueldo + 30).ToString();


        // Mathf.Log is the natural log, and the cast truncates before multiplying. Level 1 gives
        // (int)(1.10 + 1) = 2, so 2000. Level 3 gives (int)(2.20 + 1) = 3, so 3000.
        int xpth = (int)(Mathf.Log(PlayerData.instance.currentLvl * 3) + 1) * 1000;

        xp.text = PlayerData.instance.totalXp + " / " + xpth;
        salud.text = PlayerData.instance.salud + " / 1000";
        hambre.text = PlayerData.instance.hambre + " / 1000";
        gobierno.text = PlayerData.instance.gobierno + " / 1000";
        // The relajacion label shows the estres value.
        relajacion.text = PlayerData.instance.estres + " / 1000";
        energia.text = PlayerData.instance.energia + " / 1000";
        higiene.text = PlayerData.instance.higiene + " / 1000";

        humor.text = PejeHumorManager.currentHumor.ToString();

    }
    #endregion
}
