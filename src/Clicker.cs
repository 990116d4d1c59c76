/*
 * Turns the start of a screen touch into a game action. A ray from the main camera through the
 * first touch point is cast up to 100 units, and the tag of the collider it hits picks which
 * GameManager handler runs. Misses and other tags do nothing.
 */
using UnityEngine;

public class Clicker : MonoBehaviour
{
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only the frame a touch begins counts, so holding or dragging a finger does not fire
            // the action again each frame.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                RaycastHit hit;
                Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                if (Physics.Raycast(ray.origin, ray.direction, out hit, 100.0f))
                {
                    if (hit.collider.tag == "shower")
                    {
                        GameManager.instance.ShowerSelected();
                    }
                    else if (hit.collider.tag == "bed")
                    {
                        GameManager.instance.BedSelected();
                    }
                    else if (hit.collider.tag == "consultorio")
                    {
                        GameManager.instance.Consulta();
                    }
                    else if (hit.collider.tag == "Faucet")
                    {
                        GameManager.instance.TakeBath();
                    }                
                }
            }
        }
    }
}
