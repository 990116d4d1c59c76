/*
 * Every spawnRate seconds while Minigame5 is active, takes the first inactive obstacle from a
 * fixed array. It places it at this object's x with a random whole height from -3 to 2 and passes
 * it the current obstacleSpeed.
 */
using UnityEngine;

public class GansoObstacleManager : MonoBehaviour
{
	public float spawnRate;
	public float obstacleSpeed;
	float timer;
	
	public GameObject[] obstacles;
	// Use this for initialization
	void Start ()
	{
		timer = spawnRate;
	}

	void Update()
	{
		if(Minigame5.activeMinigame5)
		{
			timer -= Time.deltaTime;
			
			if(timer <= 0)
			{
				SpawnObstacle();
				timer = spawnRate;
			}
		}
	}

	void SpawnObstacle()
	{
		for(int i = 0; i < obstacles.Length; i++)
		{
			// If every obstacle is already active, nothing spawns this round and the timer still
			// resets.
			if(!obstacles[i].activeInHierarchy)
			{
				obstacles[i].transform.position = new Vector3(transform.position.x, Random.Range(-3,3), 0);
				obstacles[i].SetActive(true);
				obstacles[i].SendMessage("SetSpeed", obstacleSpeed);
				break;
			}
		}
	}
	
	public void IncreaseDifficulty()
	{
		spawnRate -= 0.02f;
		obstacleSpeed += 0.4f;
	}
}
