/*
 * When affectY is set, bobs the object's local y back and forth between firstPos.y and
 * secondPos.y, keeping its x and z. OnEnable starts it at a random height and picks a first
 * target. Each leg then lerps from where it began to the target over a random whole number of
 * seconds, and on arrival SetNewDirectionAndSpeed flips the direction and starts the next leg.
 */
using UnityEngine;

public class SwitchPositionLerping : MonoBehaviour
{
    public bool affectY;

    public Vector3 firstPos;
    public Vector3 secondPos;
    Vector3 targetPos;

    bool goingUp;

    Vector3 currentPos;
    float lerpingTime;
    float currentTime;

    private void OnEnable()
    {
        if (affectY)
        {
            currentPos = new Vector3(transform.localPosition.x, Random.Range(firstPos.y, secondPos.y), transform.localPosition.z);
            transform.localPosition = currentPos;
            // With ints, Range(0, 10) gives 0 to 9, so goingUp starts true four times in ten.
            // SetNewDirectionAndSpeed flips it at once, so the first leg heads to secondPos four
            // times in ten and to firstPos six.
            int rand = Random.Range(0, 10);
            if (rand > 5)
            {
                goingUp = true;
            }
            else
            {
                goingUp = false;
            }
            SetNewDirectionAndSpeed();
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (affectY)
        {
            // Vector3.Lerp clamps lerpVal to 1, so a late frame lands exactly on the target before
            // the next leg begins.
            float lerpVal = (Time.time - currentTime) / lerpingTime;
            transform.localPosition = Vector3.Lerp(new Vector3(transform.localPosition.x, currentPos.y, transform.localPosition.z), new Vector3(transform.localPosition.x, targetPos.y, transform.localPosition.z), lerpVal);
            if (lerpVal >= 1.0f)
            {
                SetNewDirectionAndSpeed();
            }
        }
    }

    void SetDirection()
    {
        if (goingUp)
        {
            targetPos = firstPos;
        }
        else
        {
            targetPos = secondPos;
        }
    }

    void SetNewDirectionAndSpeed() {
        currentPos = transform.localPosition;
        currentTime = Time.time;
        goingUp = !goingUp;
        SetDirection();
        // The int overload excludes its maximum, so each leg lasts 1, 2 or 3 seconds.
        lerpingTime = Random.Range(1, 4);
    }
}
