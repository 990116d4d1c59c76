/*
 * A singleton that survives scene loads and applies care actions to PlayerData, refreshing the
 * status bars after each one. Medicated and Showered add the gap to 1000 from the truncated stat,
 * so salud 640.7 adds 360.
 */
using UnityEngine;

public class StatusManager : MonoBehaviour
{
	public static StatusManager instance;

	public StatusUIManager statusUiManager;
	
	// Use this for initialization
	void Start ()
	{
		instance = this;

		// Passing the component keeps its whole GameObject across scene loads.
		DontDestroyOnLoad(this);
		GetSesionStatusInitValues();
	}

	public void GetSesionStatusInitValues()
	{
		statusUiManager.UpdateBars();
		GameManager.paused = false;
	}

	public void Feed(int points)
	{
		PlayerData.instance.AddToStatus(points, StatusTypes.Hambre);
		statusUiManager.UpdateBars();
	}

	public void Medicated()
	{
		int toFull = 1000 - (int) PlayerData.instance.salud;
		PlayerData.instance.AddToStatus(toFull, StatusTypes.Salud);
		PlayerData.instance.isSick = 0;
        PlayerData.instance.currentDiagnostic = string.Empty;
        statusUiManager.UpdateBars();
	}

	public void Showered()
	{
		int toFull = 1000 - (int) PlayerData.instance.higiene;
		PlayerData.instance.AddToStatus(toFull, StatusTypes.Higiene);
		statusUiManager.UpdateBars();
	}

	public void ToggleSleep(bool flag)
	{
		PlayerData.instance.isSleeping = flag;
	}

	public void SpeechDone(float earnedPoints)
	{
		PlayerData.instance.AddToStatus((int)earnedPoints, StatusTypes.Gobierno);
		statusUiManager.UpdateBars();
	}
}
