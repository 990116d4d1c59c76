/// <summary>
/// Index of each status's icon in TiendaManager.categorieSprites, in StatusTypes order.
/// </summary>
public enum StatusIcon
{
    Salud,
    Higiene,
    Gobierno,
    Hambre,
    Estres,
    Energia
}
