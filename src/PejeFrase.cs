/*
 * Enum of phrase identifiers, each value naming one phrase, eleven in all.
 */
using UnityEngine;

public enum PejeFrase
{
    Reganio,
    Dolor, 
    Bienvenido,
    EstaBien,
    SubidoNivel,
    IntentaMejorar,
    LoEstasHaciendoBien,
    NoTeAlcanza, 
    SeAcabo,
    DirectoAlDespeniadero,
    YAhoraQue
}
