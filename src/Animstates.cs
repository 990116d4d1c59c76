/*
 * Declares the animation states a character can play and the three cameras.
 */
using UnityEngine;

public enum Animstates
{
    Idle, 
    Sleep,
    Lay,
    Speech,
    Shower,
    Yes,
    No,
    Wake,
    Eat,
    HitHead,
    HitBody,
}

public enum Cameras
{
    Main, 
    Shower,
    Sleep
}
