/*
 * Moves one wagon behind the lead piece. Once MoveWithDelay has been called past
 * moveActivationDelay, StartMoving activates the wagon model, enables the box collider and sets
 * its direction trigger. Entering a collider tagged shower reads that TurnTrigger's direction,
 * refreshes the trigger's lifetime through Entered, and queues the turn. A later Going call
 * performs the turn once the delay has run out.
 */
using UnityEngine;

public class SnakeTail : MonoBehaviour
{
    public MeshRenderer techo;
    public Transform wagon;
    public SnakeDirection direction;
    public SnakeDirection nextDir;
    public bool moving;
    public Animator anim;
    Rigidbody rb;

    /// <summary>
    /// Unlike the head, a new turn always replaces a pending one.
    /// </summary>
    private bool pendingTurn = false;
    public int moveActivationDelay;
    private void OnEnable()
    {
        // Each enable gives the roof a random colour; .material makes a per-renderer copy, so
        // wagons differ.
        techo.material.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
    }

    public void SetTail(int del, SnakeDirection dir, float speed)
    {
        // del is the number of MoveWithDelay calls to absorb before moving; speed matches the
        // head's animator.
        moveActivationDelay = del;
        direction = dir;
        anim.speed = speed;
    }

    void Rotate()
    {
        // Like the head, only a right-angle change from direction sets a trigger; otherwise the
        // queued turn is dropped.
        pendingTurn = false;
        switch (direction)
        {
            case SnakeDirection.Down:
                if (nextDir == SnakeDirection.Right)
                {
                    anim.SetTrigger("r");
                   
                }
                else if (nextDir == SnakeDirection.Left)
                {
                    anim.SetTrigger("l");
                   
                }
                break;
            case SnakeDirection.Right:
                if (nextDir == SnakeDirection.Up)
                {
                    anim.SetTrigger("u");
                   
                }
                else if (nextDir == SnakeDirection.Down)
                {
                    anim.SetTrigger("d");
                  
                }
                break;
            case SnakeDirection.Up:
                if (nextDir == SnakeDirection.Right)
                {
                    anim.SetTrigger("r");
                   
                }
                else if (nextDir == SnakeDirection.Left)
                {
                    anim.SetTrigger("l");
                    
                }
                break;
            case SnakeDirection.Left:
                if (nextDir == SnakeDirection.Up)
                {
                    anim.SetTrigger("u");
                   
                }
                else if (nextDir == SnakeDirection.Down)
                {
                    anim.SetTrigger("d");
                   
                }
                break;
        }
    }

    public void StartMoving()
    {
        wagon.gameObject.SetActive(true);
        moving = true;
        GetComponent<BoxCollider>().enabled = true;
        switch (direction)
        {
            case SnakeDirection.Right:
                wagon.localRotation = Quaternion.Euler(180, 270, 90);
                anim.SetTrigger("r");
                break;
            case SnakeDirection.Left:
                wagon.localRotation = Quaternion.Euler(0, 270, 90);
                  anim.SetTrigger("l");
                break;
            case SnakeDirection.Up:
                  wagon.localRotation = Quaternion.Euler(270, 0, 0);
                  anim.SetTrigger("u");
                break;
            case SnakeDirection.Down:
                wagon.localRotation = Quaternion.Euler(90, 90, 270);
                  anim.SetTrigger("d");
                break;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // Sending Entered gives the trigger another full second, keeping it alive while wagons
        // keep passing.
        if(col.tag == "shower") 
        {
            col.SendMessage("Entered");
            // Shower-tagged colliders must carry a TurnTrigger, since its turndir is read
            // directly.
            AddTurn(col.gameObject.GetComponent<TurnTrigger>().turndir);
        }
    }

    public void AddTurn(SnakeDirection newDir)
    {
        pendingTurn = true;
        nextDir = newDir;
    }

    public void GoingRight()
    {
        // Turns wait while the wagon still has a start delay. Unlike the head, the model rotation
        // and direction are set for this step even after Rotate.
        if (pendingTurn && moveActivationDelay <= 0)
        {
            Rotate();

        }
        wagon.localRotation = Quaternion.Euler(180, 270, 90);
        // direction always follows the reported step, and a later Rotate compares against it.
        direction = SnakeDirection.Right;
    }
    public void GoingLeft()
    {
        if (pendingTurn  && moveActivationDelay <= 0)
        {
            Rotate();

        }
        wagon.localRotation = Quaternion.Euler(0, 270, 90);
        direction = SnakeDirection.Left;
    }
    public void GoingUp()
    {
        if (pendingTurn && moveActivationDelay <= 0)
        {
            Rotate();

        }
        wagon.localRotation = Quaternion.Euler(270, 0, 0);
        direction = SnakeDirection.Up;
    }
    public void GoingDown()
    {
        if (pendingTurn && moveActivationDelay <= 0)
        {
            Rotate();

        }
        wagon.localRotation = Quaternion.Euler(90, 90, 270);
        
        direction = SnakeDirection.Down;
    }

    public void MoveWithDelay()
    {
        // Each call before the delay reaches 0 only counts down, and the first call at 0 starts
        // the wagon; a delay of 2 starts on the third call.
        if(moveActivationDelay > 0)
        {
            moveActivationDelay--;
        }
        else
        {
            StartMoving();
        }
    }

}
