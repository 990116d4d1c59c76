/*
 * Derives a mood from PlayerData's six stats and stores it in a static field that
 * PejeAnimationManager reads. The checks run in priority order: all stats at 700 or more give
 * Feliz, then low salud, then low energia, then low hambre or estres. For example, salud 250 with
 * energia 200 gives Enfermo.
 */
using UnityEngine;

public class PejeHumorManager : MonoBehaviour
{
	public static HumorStates currentHumor;

	void Start ()
	{
		currentHumor = HumorStates.Normal;

		if(PlayerData.instance != null)
		{
			SetState();
		}
	}
	
	public void SetState()
	{
		currentHumor = CheckState();
	}

	public HumorStates CheckState()
	{
		if(PlayerData.instance.salud >= 700 && PlayerData.instance.higiene >= 700 && PlayerData.instance.hambre >= 700 &&
		   PlayerData.instance.gobierno >= 700 && PlayerData.instance.energia >= 700 && PlayerData.instance.estres >= 700)
		{
			return HumorStates.Feliz;
		}
		else if(PlayerData.instance.salud <= 300)
		{
			return HumorStates.Enfermo;
		}
		else if(PlayerData.instance.energia <= 300)
		{
			return HumorStates.Soñoliento;
		}
		else if(PlayerData.instance.hambre <= 300 || PlayerData.instance.estres <= 300)
		{
			return HumorStates.Enojado;
		}
		else
		{
			return HumorStates.Normal;
		}
	}
}
