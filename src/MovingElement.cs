/*
 * Moves its object down at speed units per second and optionally spins it. When it drops below
 * minYValue, it raises the static OnRebaseLimit if sendEvent is set, then deactivates itself.
 */
using UnityEngine;

public class MovingElement : MonoBehaviour {
    public delegate void MovingElementAction();
    public bool rotate;
    public float rotationSpeed;
    public bool randomizeSpeed;
    public float maxSpeedVal;
    public float minSpeedVal;
    public float speed;
    public float minYValue;
    public bool sendEvent;

    public static MovingElementAction OnRebaseLimit;

    private void OnEnable() {
        // Set on every enable, so each reuse of a pooled object gets a new speed.
        if (randomizeSpeed) {
            speed = Random.Range(minSpeedVal, maxSpeedVal);
        }
        
    }

    void Update() {
        transform.Translate(Vector3.down * speed * Time.deltaTime);
        if (transform.position.y < minYValue) {
            if(sendEvent && OnRebaseLimit != null) {
                OnRebaseLimit();
            }
            gameObject.SetActive(false);
        }
        if (rotate) {
            transform.Rotate(Vector3.back * rotationSpeed * Time.deltaTime);
        }
        
    }
}
