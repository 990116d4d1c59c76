/*
 * Two serializable containers for persisted state. SaveData holds the pet's stats, coins, level
 * and XP, item lists, sickness and prescription, sleep and speech flags, salary, equipped clothing
 * indices and session timestamps. SaveDataClothesMuebles holds clothing style and color choices
 * and the cloth list for each category. Many field names match the PlayerData values used in the
 * other files.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SaveData
{
    public DateTime lastSession;
    public DateTime lastDaySession;
    public DateTime lastDiscursoSession;
    public float salud;
    public float higiene;
    public float estres;
    public float energia;
    public float gobierno;
    public float hambre;
    public int currentLvl;
    public float totalXp;
    public int totalCoins;
    public List<TiendaItem> despensaItems;
    public List<TiendaItem> botiquinItems;
    public List<TiendaItem> recetaItems;
    public List<MinigameRecord> minigameRecords;
    public string currentDiagnostic;
    /// <summary>
    /// Sickness grade 0 to 4 as set by HealthControl. GameManager treats 0 as not sick.
    /// </summary>
    public int isSick;
    public int selectedRegadera;
    public bool isSleeping;
    public int currentSueldo;
    public bool speechDone;
    public int currentTop;
    public int currentBottom;
    public int currentShoes;
    public int currentHat;
    public int currentCollar;
    public int currentGlasses;
    public bool applicationHasQuit;
}

[Serializable]
public class SaveDataClothesMuebles
{
    public int currentTopStyle;
    public int currentTopColor;
    public int currentBottomStyle;
    public int currentBottomColor;
    public int currentShoesStyle;
    public int currentShoesColor;
    public int currentHatStyle;
    /// <summary>
    /// Hats, collars and glasses store a style only, with no color.
    /// </summary>
    public int currentCollarStyle;
    public int currentGlassesStyle;

    public List<Cloth> clothTopPlayeras;
    public List<Cloth> clothTopCamisas;
    public List<Cloth> clothTopZombie;
    public List<Cloth> clothTopCamison;
    public List<Cloth> clothTopChaleco;
    public List<Cloth> clothTopSaco;
    public List<Cloth> clothTopChiken;

    public List<Cloth> clothBottomPantalon;
    public List<Cloth> clothBottomZombie;
    public List<Cloth> clothBottomBermudas;
    public List<Cloth> clothBottomShort;

    public List<Cloth> clothShoesZapatos;
    public List<Cloth> clothShoesTenis;
    public List<Cloth> clothShoesBotas;
    public List<Cloth> clothShoesChanclas;
    public List<Cloth> clothShoesChicken;

    public List<Cloth> clothHats;
    public List<Cloth> clothCollar;
    public List<Cloth> clothGlasses;
}
