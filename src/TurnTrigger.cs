/*
 * Holds a turn direction and destroys itself after one second, unless Entered resets the countdown
 * to a full second.
 */
using UnityEngine;

public class TurnTrigger : MonoBehaviour
{
    public SnakeDirection turndir;
    public int totalTurns;
    float timer = 1;
    void Update()
    {
        timer -= Time.deltaTime;
        if(timer <= 0)
        {
            Destroy(this.gameObject);
        }
    }

    public void Entered()
    {
        timer = 1;
    }
}
