using System.Collections.Generic;

/// <summary>
/// The shop's current category and its items, in catalogue order.
/// </summary>
public class ModeManager
{
    public static string mode = "LAKOVI";
    public static List<object> listCurrentModeItems = new List<object>();

    /// <summary>
    /// CIRKONI and JEWELS have no items here; the ad layout is made from the same list.
    /// </summary>
    public static void SetMode(string category)
    {
        mode = category;
        listCurrentModeItems = new List<object>();
        if (mode == "LAKOVI")
            listCurrentModeItems.AddRange(Parser.listLakovi);
        else if (mode == "PATERNS")
            listCurrentModeItems.AddRange(Parser.listPaterni);
        else if (mode == "STICKERS")
            listCurrentModeItems.AddRange(Parser.listStikeri);
        NativeShopItems.SetItems(listCurrentModeItems);
    }
}
