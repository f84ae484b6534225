using System.Collections.Generic;

/// <summary>
/// The current category's items as the cards read them while an ad is loaded.
/// </summary>
public class NativeShopItems
{
    public static List<object> listCurrentModeItems = new List<object>();

    /// <summary>
    /// The items in order, with an empty place at each index that ShopKartica shows as an ad:
    /// index-1 divides by 4 and the index falls on slot 0 or 2 of a three-thumb card. So no item
    /// hides behind an ad.
    /// </summary>
    public static void SetItems(List<object> items)
    {
        listCurrentModeItems = new List<object>();
        foreach (object item in items)
        {
            int i = listCurrentModeItems.Count;
            if ((i - 1) % 4 == 0 && i % 3 != 1)
                listCurrentModeItems.Add(null);
            listCurrentModeItems.Add(item);
        }
    }
}
