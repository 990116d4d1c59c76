/*
 * Serializable shop category entry: display name, section code it opens, enabled flag.
 */
using UnityEngine;

[System.Serializable]
public struct TiendaCategory
{
    public string name;
    public string openSection;
    public bool enabled;
}
