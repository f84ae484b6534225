using UnityEngine;

/// <summary>
/// A nail polish of the catalogue; price 0 marks an owned one.
/// </summary>
public class LakItem
{
    public string idLak;
    public int price;
    public Color mainColor;
    public string type;
    public string meshBocica;
    public string meshPoklopac;
}
