/*
 * On each enable it shows the next message in order, and once all have been shown it picks random
 * ones. It deactivates itself after lifeTime seconds.
 */
using UnityEngine;

public class GlobeLetter : MonoBehaviour
{

	public string[] messages;
	public TextMesh text;

	int currentMess;

	public float lifeTime;
	float timer;

	void OnEnable()
	{
		timer = lifeTime;

		if(currentMess < messages.Length)
		{
			text.text = messages[currentMess];
		}
		else
		{
			text.text = messages[Random.Range(0, messages.Length)];
		}
		currentMess ++;
	}

	void Update()
	{
		timer -= Time.deltaTime;
		if(timer <= 0)
		{
			gameObject.SetActive(false);
		}
	}
}
