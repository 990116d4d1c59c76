/*
 * Enum of the five mood values a character can take.
 */
using UnityEngine;

public enum HumorStates
{
    Feliz, Normal, Enojado, Soñoliento, Enfermo
}
