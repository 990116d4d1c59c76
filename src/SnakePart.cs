/*
 * Controls the lead piece of a train-shaped snake game. Each step is reported through GoingRight,
 * GoingLeft, GoingUp or GoingDown. With a turn pending, the step only plays the turn animation.
 * Otherwise it records the direction, checks the board edges, advances the tail and plays an
 * engine sound. AddTurn queues one turn at a time, and when a tail exists a timed TurnTrigger is
 * dropped at the turn point for the wagons. Collecting a piece appends a wagon. Hitting the
 * character or leaving the board ends the game, and Reinit restarts faster.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnakePart : MonoBehaviour
{
    public AudioClip[] engine;
    public Transform locomotora;
    public Minigame4 manager;
    public GameObject trainPiecePrefab;
    public SnakeDirection direction;
    public SnakeDirection nextDir;
    public List<SnakeTail> tail;
    public bool moving;
    AudioSource source;
    Animator anim;
    Rigidbody rb;

    /// <summary>
    /// Set by AddTurn and cleared in Rotate or Reinit; while it is set, further turns are ignored.
    /// </summary>
    private bool pendingTurn = false;
    public GameObject turnTriggerPrefab;
    public int moveActivationDelay;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
        source = GetComponent<AudioSource>();
    }
    public void Reinit()
    {
        pendingTurn = false;
        // Each reset adds 0.2 to the animator speed, so rounds get faster, and new wagons copy
        // this speed.
        anim.speed += .2f;
        // Wagons are destroyed before the list is cleared so none stay in the scene.
        foreach(SnakeTail st in tail)
        {
            Destroy(st.gameObject);
        }
        tail.Clear();
        transform.position = new Vector3(-3, 0, 0);
        direction = SnakeDirection.Right;
        nextDir = SnakeDirection.Right;
        anim.SetTrigger("r");
    }

    private void OnTriggerEnter(Collider col)
    {
        // The wagon is added before the manager is told, so AddTail reads tailLenght as it stood
        // before PieceCollected.
        if (col.tag == "Hearth")
        {
                if(manager != null)
                {
                    AddTail();
                    manager.PieceCollected();
                }
        }
        else if(col.tag == "peje")
        {
            manager.GameOver();
        }
        else if(col.tag == "Coin")
        {
            manager.AddCoin();
        }
    }

    void AddTail()
    {
        // Rounds the head's x and y to whole numbers for the wagon's spawn point, with z forced to
        // 0.
        Vector3 spawn = new Vector3(Mathf.RoundToInt(transform.position.x), Mathf.RoundToInt(transform.position.y), 0);
        GameObject train = Instantiate(trainPiecePrefab, spawn, Quaternion.identity);
        tail.Add(train.GetComponent<SnakeTail>());
        SnakeDirection dir;
        // While a turn is pending, the new wagon starts in the turn's direction rather than the
        // current one.
        if (!pendingTurn)
        {
            dir = direction;
        }
        else { dir = nextDir; }
        // The wagon's delay is tailLenght + 1, and it runs at the head's current animator speed.
        // For example, with tailLenght 2 it waits through 3 MoveTail calls and starts on the 4th.
        tail[tail.Count-1].SetTail(manager.tailLenght+1, dir,anim.speed);
        train.SetActive(true);
    }

    void Rotate()
    {
        // The flag is cleared first, and only a right-angle change from direction sets a trigger,
        // so turning back or repeating the direction drops the turn. direction itself is not
        // changed here; the next straight step's Going call sets it.
        pendingTurn = false;
        switch (direction)
        {
            case SnakeDirection.Down:
                if (nextDir == SnakeDirection.Right)
                {
                    anim.SetTrigger("r");
                    CreateTurnTrigger(nextDir);
                }
                else if (nextDir == SnakeDirection.Left)
                {
                    anim.SetTrigger("l");
                    CreateTurnTrigger(nextDir);
                }
                break;
            case SnakeDirection.Right:
                if (nextDir == SnakeDirection.Up)
                {
                    anim.SetTrigger("u");
                    CreateTurnTrigger(nextDir);
                }
                else if (nextDir == SnakeDirection.Down)
                {
                    anim.SetTrigger("d");
                    CreateTurnTrigger(nextDir);
                }
                break;
            case SnakeDirection.Up:
                if (nextDir == SnakeDirection.Right)
                {
                    anim.SetTrigger("r");
                    CreateTurnTrigger(nextDir);
                }
                else if (nextDir == SnakeDirection.Left)
                {
                    anim.SetTrigger("l");
                    CreateTurnTrigger(nextDir);
                }
                break;
            case SnakeDirection.Left:
                if (nextDir == SnakeDirection.Up)
                {
                    anim.SetTrigger("u");
                    CreateTurnTrigger(nextDir);
                }
                else if (nextDir == SnakeDirection.Down)
                {
                    anim.SetTrigger("d");
                    CreateTurnTrigger(nextDir);
                }
                break;
        }
    }
    void CreateTurnTrigger(SnakeDirection newDir)
    {
        // Turn points are dropped only when the tail has wagons. Each one records the new
        // direction and the current tailLenght as totalTurns.
        if(manager != null && manager.tailLenght > 0)
        {
                GameObject go = Instantiate(turnTriggerPrefab, transform.position, Quaternion.identity);
                go.GetComponent<TurnTrigger>().turndir = newDir;
                go.GetComponent<TurnTrigger>().totalTurns = manager.tailLenght;
        }
    }

    /// <summary>
    /// Sets the head's model rotation and move trigger for the current direction; the Going methods
    /// reuse the same Euler angles for each direction.
    /// </summary>
    public void StartMoving()
    {
        moving = true;
        switch (direction)
        {
            case SnakeDirection.Right:
                locomotora.localRotation = Quaternion.Euler(180, 270, 90);
                anim.SetTrigger("r");
                break;
            case SnakeDirection.Left:
                locomotora.localRotation = Quaternion.Euler(0, 270, 90);
                anim.SetTrigger("l");
                break;
            case SnakeDirection.Up:
                anim.SetTrigger("u");
                locomotora.localRotation = Quaternion.Euler(270, 0, 0);
                break;
            case SnakeDirection.Down:
                locomotora.localRotation = Quaternion.Euler(90, 90, 270);
                anim.SetTrigger("d");
                break;
        }
    }

    /// <summary>
    /// Compares newDir with nextDir, the last queued or reset direction, not with direction. Only
    /// perpendicular pairs return true: nextDir Right with newDir Up is valid, but Left with Right
    /// is not.
    /// </summary>
    bool CheckIfTurnIsValid(SnakeDirection newDir)
    {
        bool result = false;
        switch (newDir)
        {
            case SnakeDirection.Down:
                if (nextDir == SnakeDirection.Right)
                {
                    result = true;
                }
                else if (nextDir == SnakeDirection.Left)
                {
                    result = true;
                }
                break;
            case SnakeDirection.Right:
                if (nextDir == SnakeDirection.Up)
                {
                    result = true;
                }
                else if (nextDir == SnakeDirection.Down)
                {
                    result = true;
                }
                break;
            case SnakeDirection.Up:
                if (nextDir == SnakeDirection.Right)
                {
                    result = true;
                }
                else if (nextDir == SnakeDirection.Left)
                {
                    result = true;
                }
                break;
            case SnakeDirection.Left:
                if (nextDir == SnakeDirection.Up)
                {
                    result = true;
                }
                else if (nextDir == SnakeDirection.Down)
                {
                    result = true;
                }
                break;
        }
        return result;
    }

    public void AddTurn(SnakeDirection newDir)
    {
        
        if(CheckIfTurnIsValid(newDir))
        {
            // Only the first valid turn within a step is kept; later ones are ignored until Rotate
            // clears the flag.
            if(pendingTurn == false)
            {
                pendingTurn = true;
                nextDir = newDir;
            }
        }
    }

    public void GoingRight()
    {
        // A step with a pending turn only starts the turn; the direction, tail and sound wait for
        // the next step.
        if (pendingTurn)
        {
            Rotate();
            
        }
        else
        {
            direction = SnakeDirection.Right;
            MoveTail();
            source.PlayOneShot(engine[Random.Range(0, engine.Length)]);
            
        }
        locomotora.localRotation = Quaternion.Euler(180, 270, 90);
    }
    public void GoingLeft()
    {
        if (pendingTurn)
        {
            Rotate();

        }
        else
        {
            direction = SnakeDirection.Left;
            MoveTail();
            source.PlayOneShot(engine[Random.Range(0, engine.Length)]);
        }
        locomotora.localRotation = Quaternion.Euler(0, 270, 90);
    }
    public void GoingUp()
    {
        if (pendingTurn)
        {
            Rotate();

        }
        else
        {
            direction = SnakeDirection.Up;
            source.PlayOneShot(engine[Random.Range(0, engine.Length)]);
            MoveTail();
        }
        locomotora.localRotation = Quaternion.Euler(270, 0, 0);
    }
    public void GoingDown()
    {
        if (pendingTurn)
        {
            Rotate();

        }
        else
        {
            direction = SnakeDirection.Down;
            MoveTail();
            source.PlayOneShot(engine[Random.Range(0, engine.Length)]);
        }
        locomotora.localRotation = Quaternion.Euler(90, 90, 270);
    }
    void MoveTail()
    {
        CheckBorders();
        Debug.Log("moving tail");
        foreach (SnakeTail st in tail)
        {
            // Wagons already moving are skipped, and the rest count down their delay once per
            // call.
            if (st.moving == false) { st.MoveWithDelay(); }
        }
    }

    void CheckBorders()
    {
        // The board spans |x| up to 3.5 and |y| up to 6.5; a step beyond either limit ends the
        // game.
        if (Mathf.Abs(transform.position.x) > 3.5f || Mathf.Abs(transform.position.y) > 6.5f)
        { manager.GameOver(); }
    }
}
