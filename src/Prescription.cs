/*
 * Rebuilds the prescription window each time it is enabled, using PlayerData's diagnosis and
 * recipe items and pooled rows under listaPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prescription : MonoBehaviour
{
    public Pool recetaPool;

    public Text diagnostico;

    public GameObject listaPanel;

    private void OnEnable()
    {
        SetPrescription();

        AudioManager.instance.PlayUiSound(uiSound.NotificationAppear);
    }

    private void SetPrescription()
    {
        diagnostico.text = PlayerData.instance.currentDiagnostic;

        // Runs before any row is taken, so the list is rebuilt from scratch each time the window
        // opens.
        recetaPool.TurnOffPool();

        for (int i = 0; i < PlayerData.instance.recetaItems.Count; i++)
        {
            GameObject g = recetaPool.GetObject();
            g.transform.SetParent(listaPanel.transform);
            // The displayed quantity is the stored quantity plus one: a stored 2 shows as "X3".
            g.GetComponent<ItemReceta>().SetItemReceta(PlayerData.instance.recetaItems[i].name, PlayerData.instance.recetaItems[i].quantity + 1, PlayerData.instance.recetaItems[i].slug);
            g.SetActive(true);
        }
    }
}
