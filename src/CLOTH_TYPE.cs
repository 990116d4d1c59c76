/// <summary>
/// Clothing categories as PlayerData.GetCloth numbers them: 0 top, 1 bottom, 2 shoes.
/// </summary>
public static class CLOTH_TYPE
{
    public const int Superior = 0;
    public const int Inferior = 1;
    public const int Zapatos = 2;
}
