/*
 * Places the collectible at random whole-number coordinates, x from -3 to 2 and y from -6 to 5, at
 * start and again on every physics step that something overlaps it.
 */
using UnityEngine;

public class TrainPartCollectible : MonoBehaviour
{
    private bool notValid;
    private float validDelay = 1;
    private void OnEnable()
    {
        
    }
    void Start()
    {
        Spawn();
    }
    void Spawn()
    {
        transform.position = new Vector3(Random.Range(-3, 3), Random.Range(-6, 6), 0);
    }
    private void OnTriggerStay(Collider col)
    {       
        Spawn();
    }

    private void Update()
    {
        if(notValid)
        {
            validDelay -= Time.deltaTime;
            if(validDelay <= 0) { notValid = false; }
        }
    }
}
