/*
 * Moves the object along its local forward axis while translateZ is set. At zMinLimitPos it raises
 * OnRebaseLimit, if sendMessage is set, and then deactivates itself.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public delegate void TranslatableAction();
	public static TranslatableAction OnRebaseLimit;

	public bool translateZ;
	public float zSpeed;
	public float zMinLimitPos;

	public bool sendMessage;

	void OnEnable()
	{
		transform.rotation = Quaternion.Euler(Vector3.zero);
	}

	// Update is called once per frame
	void Update ()
	{
		if(translateZ)
		{
			transform.Translate(Vector3.forward * zSpeed * Time.deltaTime);
			if(transform.position.z <= zMinLimitPos)
			{
				if(OnRebaseLimit != null && sendMessage)
				{
					OnRebaseLimit();
				}
				gameObject.SetActive(false);
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Bullet")
		{
			// Each Bullet hit multiplies the current speed by 5, so two hits give 25 times the
			// starting speed.
			zSpeed *= 5;
			transform.Rotate(Random.Range(0,30), Random.Range(160, 200), Random.Range(-40, 40));
		}
	}
}
