/*
 * Plain struct holding one minigame's title, slug, rules and instructions.
 */
using UnityEngine;

public struct MinigameInfo
{
    public string title;
    public string slug;
    public string rules;
    public string instructions;
}
