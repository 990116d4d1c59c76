/*
 * Enum of the two camera positions: the default one and the shower.
 */
using UnityEngine;

public enum CameraPos
{
    Default,
    Shower
}
