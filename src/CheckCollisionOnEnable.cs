/*
 * Jumps to a random whole-number point (x from -3 to 2, y from -6 to 5) when enabled and again on
 * every trigger contact.
 */
using UnityEngine;

public class CheckCollisionOnEnable : MonoBehaviour {

	void OnEnable()
	{
		Colocate();
	}

	void OnTriggerEnter(Collider col)
	{
		Colocate();
	}

	void Colocate()
	{
		transform.position = new Vector3(Random.Range(-3,3), Random.Range(-6,6), 0);
	}
}
