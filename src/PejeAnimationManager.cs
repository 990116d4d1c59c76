/*
 * Turns named states into Animator triggers, eye states and looping audio. SetAnim records the
 * state and keeps isIdle and isSleeping in step. While the game is unpaused, Update counts a
 * shared timer down to a mood-based idle variation when idle, or to a nightmare while lying
 * asleep. Start chooses Sleep or Idle from the saved sleeping flag and expects PejeEyes, an
 * AudioSource and an Animator on the same object.
 */
using UnityEngine;

public class PejeAnimationManager : MonoBehaviour {

	Animator anim;
	public bool isIdle = true;
	Animstates currentState;

	bool isSleeping;

	float randomAnimChangerTimer;

	PejeHumorManager humor;
	PejeEyes eyes;

	AudioSource source;

	int hitCount;

	// Use this for initialization
	void Start ()
	{
		source = GetComponent<AudioSource>();
		humor = GetComponent<PejeHumorManager>();
		eyes = GetComponent<PejeEyes>();
		anim = GetComponent<Animator>();
		randomAnimChangerTimer = UnityEngine.Random.Range(10, 20);

		if(PlayerData.instance.isSleeping)
		{
			SetAnim(Animstates.Sleep);
		}
		else
		{
			SetAnim(Animstates.Idle);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!GameManager.paused)
		{
			if(isIdle)
			{
				randomAnimChangerTimer -= Time.deltaTime;
				if(randomAnimChangerTimer <= 0)
				{
					// Re-armed first, so the next idle variation comes 10 to 19 seconds later; Normal
					// picks its variation from that new value.
					randomAnimChangerTimer = UnityEngine.Random.Range(10, 20);
					switch(PejeHumorManager.currentHumor)
					{
					case HumorStates.Enojado:
						anim.SetTrigger("angry");
						break;
					case HumorStates.Feliz:
						anim.SetTrigger("happy");
						break;
					case HumorStates.Normal :
						
						// Random.Range(10, 20) on ints yields 10 to 19, so 10 to 15 (six of ten
						// values) give idleFoot and 16 to 19 give idleTurn.
						if(randomAnimChangerTimer >= 10 && randomAnimChangerTimer < 16)
						{
							anim.SetTrigger("idleFoot");
						}
						else if(randomAnimChangerTimer >= 16 && randomAnimChangerTimer < 21)
						{
							anim.SetTrigger("idleTurn");
						}
						
						break;
					case HumorStates.Enfermo:
						anim.SetTrigger("sick");
						break;
					case HumorStates.Soñoliento :
						eyes.SetAnim("sleepy");
						anim.SetTrigger("sleepy");
						break;
					}
				}
			}

			// Only the Lay state sets isSleeping here, and Wake clears it. It shares the timer with
			// the idle branch.
			if(isSleeping)
			{
				randomAnimChangerTimer -= Time.deltaTime;
				if(randomAnimChangerTimer <= 0)
				{
					// Nightmares repeat every 20 to 49 whole seconds.
					randomAnimChangerTimer = UnityEngine.Random.Range(20, 50);
					anim.SetTrigger("nightmare");
				}
			}
		}
	}
	
	public void SetAnim(Animstates state)
	{
		currentState = state;
		// Every state except Idle stops the idle countdown, and Wake turns it back on below.
		isIdle = state == Animstates.Idle;
		
		switch(state)
		{
		case Animstates.Idle :
			eyes.SetState(state);
			anim.SetTrigger("idleNormal");
			break;
		case Animstates.Sleep :
			anim.SetTrigger("sleep");
			eyes.SetState(state);
			source.Play();
			break;
		case Animstates.Lay :
			anim.SetTrigger("lay");
			eyes.SetState(state);
			randomAnimChangerTimer = UnityEngine.Random.Range(20, 50);
			isSleeping = true;
			break;
		case Animstates.Speech :
			anim.SetTrigger("speech");
			break;
		case Animstates.Shower :
			eyes.SetState(state);
			anim.SetTrigger("shower");
			break;
		case Animstates.Yes :
			break;
		case Animstates.No :
			anim.SetTrigger("No");
			break;
		case Animstates.Eat :
			anim.SetTrigger("eat");
			break;
		case Animstates.Wake:
			source.Stop();
			eyes.SetState(Animstates.Wake);
			anim.SetTrigger("wake");
			isIdle = true;
			isSleeping = false;
			break;
		case Animstates.HitHead :

			// The count is shared with HitBody. The first five hits are small and the sixth is
			// big. The count then resets to 0 and increments to 1, so after that every fifth hit
			// is big.
			if(hitCount < 5)
			{
				// Range(0, 10) gives 0 to 9, so > 5 is a 40% chance: smallHit2 plays 40% of the
				// time and smallHit3 60%. The > 7 check is 20%, so the extra voice plays on 12% of
				// small head hits.
				if(Random.Range(0,10) > 5)
				{
					anim.SetTrigger("smallHit2");
				}
				else
				{
					anim.SetTrigger("smallHit3");

					if(Random.Range(0,10) > 7)
					{
						AudioManager.instance.PlayVoiceSound(voiceSound.AbrazosNoBalazos);
					}
				}

				if(Random.Range(0,10) > 5)
				{
					AudioManager.instance.PlayVoiceSound(voiceSound.No);
				}
			}
			else
			{
				anim.SetTrigger("bigHit");
				AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
				hitCount = 0;
			}

			hitCount++;
			break;
		case Animstates.HitBody :

			if(hitCount < 5)
			{
				anim.SetTrigger("smallHit");

				if(Random.Range(0,10) > 5)
				{
					AudioManager.instance.PlayVoiceSound(voiceSound.No);
				}
			}
			else
			{
				anim.SetTrigger("bigHit");
				AudioManager.instance.PlayVoiceSound(voiceSound.Ay);
				hitCount = 0;
			}

			hitCount++;
		break;
		}
		
	}
	
	/// <summary>
	/// Only restarts the idle countdown; the Animator and currentState are left as they are.
	/// </summary>
	public void SetToIdle()
	{
		isIdle = true;
	}
}
