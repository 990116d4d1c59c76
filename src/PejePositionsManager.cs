/*
 * Moves the character between helper transforms in local space. The two-argument MoveTo records
 * the current pose and a target, and Update interpolates position, rotation and scale over the
 * given seconds while the game is unpaused. The one-argument MoveTo sets position and rotation at
 * once. Start snaps to the sleep pose if the saved player was asleep.
 */
using UnityEngine;

public class PejePositionsManager : MonoBehaviour
{
	public Transform defaultHelper;
	public Transform layHelper;
	public Transform sleepHelper;
	public Transform showerHelper;
	public Transform consultaHelper;
	public Transform balconHelper;

	bool moving;
	
	/// <summary>
	/// Holds the move's duration in seconds, not a rate.
	/// </summary>
	float speed;
	float currentTime;	
	Vector3 nextPos;
	Vector3 nextScale;
	Quaternion nextRot;
	Vector3 currentPos;
	Vector3 currentScale;
	Quaternion currentRot;
	// Use this for initialization
	void Start ()
	{
		if(PlayerData.instance.isSleeping)
		{
			transform.localPosition = sleepHelper.localPosition;
			transform.localRotation = sleepHelper.localRotation;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!GameManager.paused)
		{
			if(moving)
			{
				// Elapsed time over duration, so 0.5 s into a 2 s move gives 0.25. Lerp clamps at
				// 1, so the last frame lands on the target. Time.time keeps running during a
				// pause, so the move jumps ahead afterward.
				float fracJourney = (Time.time - currentTime)/speed;				
					
				if(currentPos != nextPos)
				{
					transform.localPosition = Vector3.Lerp(currentPos, nextPos , fracJourney);
				}
				if(currentRot != nextRot)
				{
					transform.localRotation = Quaternion.Lerp(currentRot, nextRot, fracJourney);
				}

				if(currentScale != nextScale)
				{
					transform.localScale = Vector3.Lerp(currentScale, nextScale, fracJourney);
				}

				if(fracJourney >= 1)
				{
					moving = false;
				}
			}
		}
	}
	
	public void MoveTo(Positions pos, float time)
	{
		speed = time;
		currentTime = Time.time;
		
		currentPos = transform.localPosition;
		currentRot = transform.localRotation;
		currentScale = transform.localScale;
		// Scale defaults to one, so every target except Balcony also restores normal scale.
		// Balcony sets no rotation, so nextRot keeps the previous target's value.
		nextScale = Vector3.one;

		switch(pos)
		{
		case Positions.Default : 
			nextPos = defaultHelper.localPosition;
			nextRot = defaultHelper.localRotation;
		break;
		case Positions.Lay : 
			nextPos = layHelper.localPosition;
			nextRot = layHelper.localRotation;
			break;
		case Positions.Sleep : 
			nextPos = sleepHelper.localPosition;
			nextRot = sleepHelper.localRotation;
			break;
		case Positions.Shower : 
			nextPos = showerHelper.localPosition;
			nextRot = showerHelper.localRotation;
			break;
		case Positions.Balcony : 
			nextPos = balconHelper.localPosition;
			nextScale = balconHelper.localScale;
			break;
		case Positions.Consulta : 
			nextPos = consultaHelper.localPosition;
			nextRot = transform.localRotation;
			break;
		}
		
		moving = true;
	}
	
	public void MoveTo(Positions pos)
	{
		// This overload neither resets nextScale nor sets moving. If a timed move is still
		// running, Update keeps interpolating with these new current and next values.
		currentPos = transform.localPosition;
		currentRot = transform.localRotation;
		currentScale = transform.localScale;

		switch(pos)
		{
		case Positions.Default : 
			nextPos = defaultHelper.localPosition;
			nextRot = defaultHelper.localRotation;
			break;
		case Positions.Lay : 
			nextPos = layHelper.localPosition;
			nextRot = layHelper.localRotation;
			break;
		case Positions.Sleep : 
			nextPos = sleepHelper.localPosition;
			nextRot = sleepHelper.localRotation;
			break;
		case Positions.Shower : 
			nextPos = showerHelper.localPosition;
			nextRot = showerHelper.localRotation;
			break;
		case Positions.Balcony : 
			nextPos = balconHelper.localPosition;
			nextScale = balconHelper.localScale;
			break;
		case Positions.Consulta : 
			nextPos = consultaHelper.localPosition;
			nextRot = transform.localRotation;
			break;
		}

		transform.localPosition = nextPos;
		transform.localRotation = nextRot;
	}
}
