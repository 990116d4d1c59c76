/*
 * Enum that sorts sounds into UI, effect and voice kinds.
 */
using UnityEngine;
using UnityEngine.Audio;

public enum SoundType
{
    UI,
    SFX, 
    Voice
}
