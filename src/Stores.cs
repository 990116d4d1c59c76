/*
 * Three serializable enums list the style, food and pharmacy subcategories, each in the same order
 * as TiendaManager's section numbers for it.
 */
using UnityEngine;

[System.Serializable]
public enum StyleClass
{
    Sombreros,
    Tintes,
    Collares,
    Lentes,
    Top,
    Pantalones,
    Zapatos,
    Trajes
}

[System.Serializable]
public enum FoodClass
{
    Desayunos, Garnachas, Tacos, Fonda, Snacks, Fruta, Verdura, Platillos, Postres, Bebidas
}

[System.Serializable]
public enum PharmacyClass
{
    Medicinas, Remedios, Vitaminas, Vacunas
}
