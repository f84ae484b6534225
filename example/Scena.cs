/*
 * Build first empties the engine, PlayerPrefs and the static shop state and reloads the catalogue,
 * so every build, by the start or by a test, begins alike. It then creates each object the scripts
 * look up by name and wires the fields the inspector would. The shelf is a Shop object with four
 * cards. Each card holds thumbCount thumbs, and each thumb carries all five ShopItem kinds over
 * one shared holder and price text. Run and Drag advance the engine's frames, the second with the
 * mouse held, and the remaining helpers read cards, thumbs and item ids back for printing.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene that the shop scripts find by name, wired as Unity's inspector would, with the game's
/// static state as at launch. The start and the tests build it from here.
/// </summary>
public static class Scena
{
    public static ShopKarticeManager Build()
    {
        Engine.Clear();
        // Cleared before ParseKatalog because the parse prices an item at 0 when its id is stored
        // as 1; with empty prefs every item comes in at its catalogue price and the player starts
        // with 0 gems.
        PlayerPrefs.DeleteAll();
        Application.systemLanguage = SystemLanguage.English;
        Parser.ParseKatalog();
        // The ad counter and the pressed thumb are static, so without these resets they would
        // carry over from an earlier build.
        Interfejs.counter = 0;
        ShopKarticeManager.pressedShopItem = null;

        new GameObject("SoundManager").AddComponent<AudioSource>();
        NativeAdTest native = new GameObject("NativeAd").AddComponent<NativeAdTest>();
        NativeAdTest native2 = new GameObject("NativeAd2").AddComponent<NativeAdTest>();
        new GameObject("NativeShopItemPrefab");
        new GameObject("NativeShopItemPrefab2");
        GameObject bljesak = new GameObject("Bljesak Gem kupovina");
        bljesak.AddComponent<ParticleSystem>();
        Child(bljesak, "Iskre").AddComponent<ParticleSystem>();
        new GameObject("Kreditna kartica").AddComponent<Animation>();
        GameObject lak = new GameObject("LAK za instancu");
        foreach (string deo in new[] { "ChinaGlazeLak", "ChinaGlazeStaklo", "poklopac" })
        {
            // Each of the three bottle parts gets its own Renderer with the glass material, plus a
            // MeshFilter added through the child found again by name.
            Child(lak, deo).AddComponent<Renderer>().material = Resources.Load<Material>("Material/Staklo");
            lak.transform.FindChild(deo).gameObject.AddComponent<MeshFilter>();
        }
        Quad("PaternInstanca");
        Quad("Polica za kupovinu nova_5").AddComponent<Patern>();
        Quad("drugaPolica za kupovinu nova_5").AddComponent<Patern>();
        StikerObject("StikerInstanca");
        GameObject farbanje = new GameObject("Farbanje");
        FarbanjeManager farbanjeManager = farbanje.AddComponent<FarbanjeManager>();
        farbanje.AddComponent<StikerManager>();
        // The camera sits at z -10; AnimationSaka moves only x and y onto its Target, so the depth
        // stays.
        new GameObject("Main Camera").AddComponent<AnimationSaka>().transform.position = new Vector3(0f, 0f, -10f);
        for (int n = 0; n < 5; n++)
        {
            StikerObject("StikerInterface_" + n);
            // Fingers sit 1.5 apart on x, so Prst_3 is at 4.5, and the printed camera x shows
            // which finger the camera follows.
            new GameObject("Prst_" + n).transform.position = new Vector3(1.5f * n, 0f, 0f);
        }

        GameObject shop = new GameObject("Shop");
        ShopKarticeManager manager = shop.AddComponent<ShopKarticeManager>();
        // countKartice reads native.isLoaded, so the manager needs its ad set before any card
        // counts pages.
        manager.native = native;
        for (int k = 0; k < 4; k++)
        {
            GameObject kartica = Child(shop, "Kartica_" + k);
            // Same formula as OpenCategory. With top 3.75 and razmak 2.5 the cards start at y 2.5,
            // 0, -2.5 and -5, inside the band from 3.75 down to just above -6.25 that the
            // manager's Update wraps within.
            kartica.transform.localPosition = new Vector3(0f, manager.top - manager.razmak * (k + 0.5f), 0f);
            kartica.AddComponent<ShopKartica>().native = native;
            for (int t = 1; t <= manager.thumbCount; t++)
            {
                // Thumb names run from Predmet za kupovinu1 up to the manager's thumbCount.
                GameObject thumb = Child(kartica, "Predmet za kupovinu" + t);
                thumb.AddComponent<SpriteRenderer>();
                GameObject buy = Child(thumb, "BUY holder");
                buy.AddComponent<Animation>();
                buy.AddComponent<TextMesh>();
                TextMesh cena = Child(thumb, "Cena").AddComponent<TextMesh>();
                GameObject itemHolder = Child(thumb, "Item holder");
                itemHolder.AddComponent<Animation>();
                // All five kinds share one holder, price text, sprite pair and painting manager,
                // so whichever kind a card uses for the open category finds them set.
                foreach (ShopItem item in new ShopItem[] { thumb.AddComponent<ShopItemLak>(), thumb.AddComponent<ShopItemPatern>(), thumb.AddComponent<ShopItemStiker>(), thumb.AddComponent<ShopItemCirkon>(), thumb.AddComponent<ShopItemJewel>() })
                {
                    item.itemHolder = itemHolder;
                    item.cena = cena;
                    item.spriteKupljen = Resources.Load<Sprite>("Sprites/Kupljen");
                    item.spriteCena = Resources.Load<Sprite>("Sprites/Cena");
                    item.farbanjeManager = farbanjeManager;
                    // The ad fields that each of the three item thumbs declares as its own.
                    FieldInfo field = item.GetType().GetField("native");
                    // Kinds that do not declare native get null here, such as ShopItemCirkon and
                    // ShopItemJewel, whose base has none; a kind that has native must also have
                    // native2 for the next lookup.
                    if (field != null)
                    {
                        field.SetValue(item, native);
                        item.GetType().GetField("native2").SetValue(item, native2);
                    }
                }
            }
        }
        return manager;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g;
    }

    static GameObject Quad(string name)
    {
        GameObject g = new GameObject(name);
        // Patern.SetPatern reads the material of a child named Quad, so each shelf and the pattern
        // instance get one with the pattern material.
        Child(g, "Quad").AddComponent<Renderer>().material = Resources.Load<Material>("Material/Patern");
        return g;
    }

    static void StikerObject(string name)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<Stiker>();
    }

    /// <summary>
    /// Enough frames for the scripts' coroutines to finish.
    /// </summary>
    public static void Run()
    {
        for (int i = 0; i < 10; i++)
            Engine.Frame();
    }

    /// <summary>
    /// A vertical drag of the shelf, at most half a unit a frame.
    /// </summary>
    public static void Drag(float amount)
    {
        // Half-unit steps: a drag of 1.2 gives ceil(2.4) = 3 frames of 0.4, -1 gives 2 frames of
        // -0.5, and 0 runs no frame at all.
        int steps = (int)Math.Ceiling(Math.Abs(amount) / 0.5f);
        Input.mouseButton = true;
        for (int i = 0; i < steps; i++)
        {
            Input.mouseY = amount / steps;
            Engine.Frame();
        }
        // Released and zeroed afterwards so the frames of the next Run do not scroll the shelf
        // further.
        Input.mouseButton = false;
        Input.mouseY = 0f;
    }

    public static ShopKartica Kartica(int k)
    {
        return GameObject.Find("Kartica_" + k).GetComponent<ShopKartica>();
    }

    public static ShopItem[] Thumbs(int k)
    {
        ShopKartica kartica = Kartica(k);
        // Always three slots, whatever thumbCount the manager has; an unbound slot is null.
        return new[] { kartica.shopItem0, kartica.shopItem1, kartica.shopItem2 };
    }

    public static string Id(object item)
    {
        // Any other object, null included, gives -.
        return item is LakItem l ? l.idLak : item is PaternItem p ? p.idPatern : item is StikerItem s ? s.idStiker : "-";
    }

    /// <summary>
    /// What a thumb shows: "-" when empty, "ad <prefab clone>", or the item's id with its price
    /// text or "owned", and "BUY" while its buy holder is open.
    /// </summary>
    public static string Thumb(ShopItem thumb)
    {
        if (thumb == null || thumb.itemHolder.transform.childCount == 0)
            return "-";
        if (thumb.nativeMode)
            return "ad " + thumb.itemHolder.transform.GetChild(0).name;
        // dataItem is a non-public field of the concrete kind, so it is read by reflection on the
        // runtime type; every kind that reaches this line must declare one.
        object item = thumb.GetType().GetField("dataItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(thumb);
        // Ownership is told by the thumb's sprite being the bought sprite, not by the item's
        // price.
        bool owned = thumb.GetComponent<SpriteRenderer>().sprite == thumb.spriteKupljen;
        return Id(item) + (owned ? " owned" : " " + thumb.cena.text) + (thumb.isInBuyMode ? " BUY" : "");
    }
}
