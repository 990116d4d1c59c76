/*
 * Moves left at the speed given by SetSpeed while Minigame5 is active, and deactivates itself past
 * x = -5 so the spawner can reuse it.
 */
using UnityEngine;

public class GansoObstacle : MonoBehaviour
{
	float speed;

	public void SetSpeed(float newSpeed)
	{
		speed = newSpeed;
	}

	void Update()
	{
		if(Minigame5.activeMinigame5)
		{
			transform.Translate(-Vector3.right * speed * Time.deltaTime);
		}
		
		if(transform.position.x < -5)
		{
			gameObject.SetActive(false);
		}
	}
}
