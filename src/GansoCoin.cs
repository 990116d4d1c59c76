/*
 * Hides the coin and disables its collider when Collected is sent, and restores both every time
 * the object is re-enabled.
 */
using UnityEngine;

public class GansoCoin : MonoBehaviour
{
	public SpriteRenderer renderer;
	public SphereCollider col;

	void OnEnable()
	{
		renderer.enabled = true;
		col.enabled = true;
	}	
	
	public void Collected()
	{
		renderer.enabled = false;
		col.enabled = false;
	}
}
