/*
 * While the soap icon is being dragged, casts a ray from the first touch through touchCam against
 * the Character layer. A hit on a collider tagged peje turns on bubble emission at the hit point
 * and sets BathManager's enjabonado flag. Emission turns off when the drag ends or the ray hits
 * another collider on that layer.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoapBehavior : MonoBehaviour
{
    public Camera touchCam;
    public Image soapIcon;
    public DraggableIcon draggable;
    public ParticleSystem bubbles;

    ParticleSystem.EmissionModule em;

    int pejeLayer;

    // Use this for initialization
    void Start()
    {
        // GetMask returns a bit mask, not a layer index, which is the form Physics.Raycast's
        // layerMask argument takes.
        pejeLayer = LayerMask.GetMask("Character");
        em = bubbles.emission;
        em.enabled = false;
    }

    void Update()
    {
        if (draggable.moving)
        {
            if (Input.touchCount < 1) {
                return;
            }
            RaycastHit hit;
            Ray ray = touchCam.ScreenPointToRay(Input.GetTouch(0).position);
            // A ray that hits nothing changes nothing, so emission keeps whatever state the last
            // frame left it in.
            if (Physics.Raycast(ray, out hit, 1000.0f, pejeLayer))
            {
                if (hit.collider.tag == "peje")
                {
                    em.enabled = true;
                    bubbles.transform.position = hit.point;
                    BathManager.instance.enjabonado = true;
                }
                else
                {
                    em.enabled = false;
                }
            }
        }
        else
        {
            em.enabled = false;
        }
    }
}
