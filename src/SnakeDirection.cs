/*
 * Four movement directions, ordered counterclockwise starting from Right.
 */
using UnityEngine;

public enum SnakeDirection
{
    Right, Up, Left, Down
}
