/*
 * Turns touches on the character into hits. Each frame it reads the first touch, ignores it over
 * UI, and raycasts up to 100 units from the main camera. A collider tagged Head or Body gets a
 * pooled hit effect at the contact point, a random sound, and a report to the game manager saying
 * whether the head was struck.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HittingPeje : MonoBehaviour
{
    /// <summary>
    /// Alternates while a touch drags across the character, so consecutive Moved frames on it go
    /// hit, skip, hit.
    /// </summary>
    bool hitted;
    public GameObject[] hits;
    AudioSource source;
    public AudioClip[] hitSounds;
    private bool isHittingUi;
    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            // Recomputed on every frame with a touch, so a drag passing over UI is ignored only
            // for those frames.
            isHittingUi = IsPointerOverUIObject(touch);
            

            if(touch.phase == TouchPhase.Began && !isHittingUi)
            {
                // A new touch always starts clear, so its first contact with the character
                // registers a hit.
                hitted = false;
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.tag == "Head")
                    {
                        if (!hitted)
                        {
                            hitted = true;
                            ShowHit(hit.point, true);
                        }
                        else
                        {
                            hitted = false;
                        }
                    }
                    else if (hit.collider.tag == "Body")
                    {
                        if (!hitted)
                        {
                            hitted = true;
                            ShowHit(hit.point, false);
                        }
                        else
                        {
                            hitted = false;
                        }
                    }
                    else
                    {
                        // Touching any other collider clears the flag, so the next contact with
                        // the character registers.
                        hitted = false;
                    }
                }
                else
                {
                    hitted = false;
                }
            
            }
            else if (touch.phase == TouchPhase.Moved && !isHittingUi)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    if (hit.collider.tag == "Head")
                    {
                        if (!hitted)
                        {
                            hitted = true;
                            ShowHit(hit.point, true);
                        }
                        else
                        {
                            hitted = false;
                        }
                    }
                    else if (hit.collider.tag == "Body")
                    {
                        if (!hitted)
                        {
                            hitted = true;
                            ShowHit(hit.point, false);
                        }
                        else
                        {
                            hitted = false;
                        }
                    }
                    else
                    {
                        hitted = false;
                    }
                }
                else
                {
                    hitted = false;
                }
            }else if (touch.phase == TouchPhase.Ended && !isHittingUi)
            {
                // Lifting the finger clears the flag unless it ends over UI, where the flag is
                // left as it was; the next touch resets it anyway.
                hitted = false;
            }
        }
    }
    void ShowHit(Vector3 pos, bool head)
    {
        // Takes the first inactive effect in the pool. When all are active, the hit is dropped
        // with no sound and no report to the game manager.
        for (int i = 0; i < hits.Length; i++)
        {
            if (!hits[i].activeInHierarchy)
            {
                // Random.Range with ints excludes the upper bound, so every clip in the array can
                // play.
                source.PlayOneShot(hitSounds[Random.Range(0, hitSounds.Length)]);
                hits[i].transform.position = pos;
                hits[i].SetActive(true);
                GameManager.instance.HitPeje(head);
                break;
            }
        }
    }

    /// <summary>
    /// Returns true when any UI raycaster finds something under the touch position.
    /// </summary>
    private bool IsPointerOverUIObject(Touch touch)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(touch.position.x, touch.position.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
}
