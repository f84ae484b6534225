using UnityEngine;

/// <summary>
/// A nail pattern of the catalogue: colour and cell of the 4x4 pattern atlas; price 0 marks an
/// owned one.
/// </summary>
public class PaternItem
{
    public string idPatern;
    public int price;
    public Color mainColor;
    public int texOffsetX, texOffsetY;
}
