/*
 * Enum of six named positions, from Default through Consulta.
 */
using UnityEngine;

public enum Positions
{
    Default,
    Lay,
    Sleep,
    Shower,
    Balcony,
    Consulta
}
