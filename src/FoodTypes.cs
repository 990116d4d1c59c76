/*
 * Serializable enum of the food types an item can belong to.
 */
using UnityEngine;

[System.Serializable]
public enum FoodTypes {
    Salado,
    Dulce,
    Agua,
    Grasa,
    Nutritivo,
}
