/// <summary>
/// Where a bought item goes (TiendaItem.belongsTo, the numbers of gamedata.json) and the zones the
/// item selectors show in, as GameManager.currentZone numbers them: the pantry selector tests
/// Cocina (1, the kitchen) and the medicine kit's tests Baño (0, the consulting room). Int
/// constants, because the shop switches over the int belongsTo.
/// </summary>
public static class Zone
{
    public const int Baño = 0;
    public const int Cocina = 1;
    public const int Botiquin = 2;
    public const int Vestidor = 3;
    public const int Balcon = 4;
}
