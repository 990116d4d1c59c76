/*
 * Calls the manager's AddScore when a Hearth-tagged collider enters this trigger.
 */
using UnityEngine;

public class GansoScoreCollition : MonoBehaviour
{
	public Minigame5 manager;
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Hearth")
		{
			manager.AddScore();
		}
	}
}
