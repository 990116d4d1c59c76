/*
 * Start makes the body kinematic until StartFalling hands it to physics. While Minigame5 is
 * active, each new touch plays a random graznido clip, clears its motion and applies jumpForce.
 * Bullet contact calls GameOver, and Coin contact sends Collected to the coin and adds a coin.
 */
using UnityEngine;

public class Ganso : MonoBehaviour
{
	public Minigame5 manager;

	public Vector3 jumpForce;

	Rigidbody rigid;

	Animator anim;

	public AudioClip[] graznido;

	AudioSource source;

	// Use this for initialization
	void Start ()
	{
		source = GetComponent<AudioSource>();
		rigid = GetComponent<Rigidbody>();
		anim = GetComponent<Animator>();
		rigid.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Minigame5.activeMinigame5)
		{
			if(Input.touchCount > 0)
			{	
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{					
					Fly();
				}
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Bullet")
		{
			manager.GameOver();
		}
		else if(col.tag == "Coin")
		{
			col.SendMessage("Collected");
			manager.AddCoin();
		}
	}

	void Fly()
	{
		source.PlayOneShot(graznido[Random.Range(0,graznido.Length)]);

		// Zeroing motion first makes every tap give the same jump, however fast it was falling.
		rigid.velocity = Vector3.zero;
		rigid.angularVelocity = Vector3.zero;
		rigid.AddForce(jumpForce);

		anim.SetTrigger("fly");
	}

	public void StartFalling()
	{
		rigid.isKinematic = false;
	}
}
