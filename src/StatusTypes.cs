/*
 * Serializable enum naming the six status values, one per stat.
 */
using UnityEngine;

[System.Serializable]
public enum StatusTypes
{
    Salud,
    Higiene,
    Gobierno,
    Hambre,
    Estres,
    Energia
}
