/*
 * Moves the camera in two ways from Update: a horizontal slide between evenly spaced sections, and
 * a move to or from showerPos that unparents peje and parents it back when done. Both lerps
 * measure progress from the shared currentTime, so starting one restarts the clock of the other if
 * it is still running. Without a SetInitSection call, the first slide starts from section 0's
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraBehavior : MonoBehaviour
{
    public float sectionsWith;
    public float positionOffset;
    public float timeToChange;
    public Transform peje;
    int currentSection = 0;
    float                xVal;
    float                currentPos;
    float                targetPos;
    float                currentTime;
    public  bool                move;
    Vector3              defaultPos;
    Vector3              currentLocalPos;
    Vector3              targetLocalPos;
    public Transform showerPos;
    bool movingCam;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        //cam movement lerping
        if (move)
        {
            // Mathf.Lerp clamps its t to 0–1, so a late frame still lands exactly on targetPos,
            // and only x changes.
            xVal = Mathf.Lerp(currentPos, targetPos, (Time.time - currentTime) / timeToChange);

            if ((Time.time - currentTime) / timeToChange >= 1.0f)
            {
                move = false;
            }
            transform.position = new Vector3(xVal, transform.position.y, transform.position.z);
        }
        if (movingCam)
        {
            // The shower move takes twice timeToChange; for example, a timeToChange of 0.5 gives a
            // one-second move.
            float val = (Time.time - currentTime) / (timeToChange * 2.0f);
            transform.localPosition = Vector3.Lerp(currentLocalPos, targetLocalPos, val);
            if (val >= 1.0f)
            {
                // SetParent keeps world position by default, so peje stays where it was and
                // follows the camera from here on.
                peje.SetParent(transform);
                movingCam = false;
            }
        }
    }
    //set inital cam section
    public void SetInitSection(int index)
    {
        currentSection = index;
        currentPos = GetSpatialPos(currentSection);
        transform.position = new Vector3(GetSpatialPos(index), transform.position.y, transform.position.z);
    }
    //set cams lerping
    public void LerpToSection(int index)
    {
        // The slide starts at currentSection's spot, the last requested section, not at the
        // camera's live x, so a call made mid-slide begins from the previous target.
        currentPos = GetSpatialPos(currentSection);
        xVal = currentPos;
        targetPos = GetSpatialPos(index);
        currentTime = Time.time;

        move = true;

        currentSection = index;
    }

    //calculate the section position
    private float GetSpatialPos(int index)
    {

        // Example: sectionsWith 10 and positionOffset 5 put section 2 at x = 25.
        return ((index * sectionsWith) + positionOffset);
    }

    public void MoveTo(CameraPos campos) {
        // Unparents peje so it stays put while the camera moves; the Default case goes back to the
        // position saved by the last shower move.
        peje.SetParent(null);
        switch (campos) {
            case CameraPos.Default:
                currentLocalPos = transform.position;
                targetLocalPos = defaultPos;
                break;
            case CameraPos.Shower:
                defaultPos = transform.position;
                currentLocalPos = transform.position;
                targetLocalPos = showerPos.position;
                break;
        }
        currentTime = Time.time;
        movingCam = true;
    }
}
