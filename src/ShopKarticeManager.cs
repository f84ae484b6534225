using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parent of the shelf's cards Kartica_0…: opens a category and scrolls the column with a
/// vertical drag, wrapping the cards round both ends.
/// </summary>
public class ShopKarticeManager : MonoBehaviour
{
    public static ShopItem pressedShopItem;
    public int thumbCount = 3;
    public NativeAdTest native;
    // Distance between two cards; the column runs from top down by razmak for each card.
    public float razmak = 2.5f;
    public float top = 3.75f;

    /// <summary>
    /// Cards needed for the list the cards read, never below 1: ShopKartica's wrap loops forever on 0.
    /// </summary>
    public int countKartice
    {
        get
        {
            List<object> lista = native.isLoaded ? NativeShopItems.listCurrentModeItems : ModeManager.listCurrentModeItems;
            return System.Math.Max(1, (lista.Count + thumbCount - 1) / thumbCount);
        }
    }

    /// <summary>
    /// Each card goes back to its place in the column, Kartica_0 at the top, as the page that
    /// SetStartNum reads from its name.
    /// </summary>
    public void OpenCategory(string category)
    {
        List<ShopKartica> kartice = Kartice();
        foreach (ShopKartica kartica in kartice)
            if (kartica.shopItem0 != null)
                kartica.ClearThumb();
        ModeManager.SetMode(category);
        for (int i = 0; i < kartice.Count; i++)
        {
            ShopKartica kartica = kartice[i];
            kartica.transform.localPosition = new Vector3(0f, top - razmak * (i + 0.5f), 0f);
            kartica.SetTypeThumb(category);
            kartica.SetLanguage();
            kartica.StartCoroutine(kartica.SetStartNum(0.1f));
        }
    }

    List<ShopKartica> Kartice()
    {
        List<ShopKartica> kartice = new List<ShopKartica>();
        for (int i = 0; i < transform.childCount; i++)
            kartice.Add(transform.GetChild(i).GetComponent<ShopKartica>());
        return kartice;
    }

    // Cards with no thumbs bound yet are not ready, as in ShopKartica's Update.
    void Update()
    {
        if (!Input.GetMouseButton(0) || Kartice()[0].shopItem0 == null)
            return;
        float visina = razmak * transform.childCount;
        foreach (ShopKartica kartica in Kartice())
        {
            Vector3 p = kartica.transform.localPosition;
            p.y += Input.GetAxis("Mouse Y");
            if (p.y > top)
            {
                p.y -= visina;
                kartica.MyCurrentCardNum += transform.childCount;
            }
            else if (p.y <= top - visina)
            {
                p.y += visina;
                kartica.MyCurrentCardNum -= transform.childCount;
            }
            kartica.transform.localPosition = p;
        }
    }
}
