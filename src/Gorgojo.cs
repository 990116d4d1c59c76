/*
 * Each enable resets it to a running, collidable state. Smash, acting once until the next enable,
 * plays the smash trigger, zeroes the mover's speed, stops the x oscillation and disables the
 * collider.
 */
using UnityEngine;

public class Gorgojo : MonoBehaviour
{
	public MovingElement moving;
	public Oscilate oscilate;
	
	Animator anim;

	bool smashed;

	public SphereCollider col;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}

	void OnEnable()
	{
		// On first activation OnEnable runs before Start, so the Animator is fetched here if still
		// missing.
		if(anim == null)
		{
			anim = GetComponent<Animator>();
		}

		anim.SetTrigger("run");

		oscilate.oscilateX = true;		

		col.enabled = true;
		smashed = false;
	}

	public void Smash()
	{
		if(!smashed)
		{
			smashed = true;
			anim.SetTrigger("smash");
			moving.speed = 0;
			oscilate.oscilateX = false;

			col.enabled = false;
		}
	}

	public void DisableGorgojo()
	{
		gameObject.SetActive(false);
	}
}
