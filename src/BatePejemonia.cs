/*
 * Calls the manager's AddScore whenever a Bullet-tagged collider enters this object's 3D trigger.
 */
using UnityEngine;

public class BatePejemonia : MonoBehaviour {

	public Minigame3 manager;

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Bullet")
		{
			manager.AddScore();
		}
	}
}
