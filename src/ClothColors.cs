/*
 * Holds sixteen named Color fields set in the Inspector as a palette; nothing in this class reads
 * or changes them.
 */
using UnityEngine;

public class ClothColors : MonoBehaviour {
    public Color cafeClaro;
    public Color cafeObscuro;
    public Color verdeClaro;
    public Color verdeFuerte;
    public Color verdeAzul;
    public Color beige;
    public Color colorVino;
    public Color amarillo;
    public Color rojo;
    public Color naranja;
    public Color grisClaro;
    public Color grisFuerte;
    public Color negro;
    public Color rosaClaro;
    public Color rosaFuerte;
    public Color morado;
}
