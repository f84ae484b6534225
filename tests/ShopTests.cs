/*
 * Tests the shop's card shelves in a built scene. Open builds the scene, opens a category and runs
 * it; Tap presses one thumb and runs again; Shelf prints one card as text so a whole shelf is
 * checked in one assertion. The tests cover paging and wrap-around on drag, ad slots taking item
 * places, thumb types and the buy label, what each thumb shows, the buy holder, spending Gems, and
 * applying owned items to Farbanje and its shelves. Each test begins with Scena.Build, directly or
 * through Open.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's state is static: each test builds a fresh scene, and they run one at a time.
public class ShopTests
{
    static string Rgb(Color c)
    {
        // The implicit conversion to Color32 turns the 0 to 1 float channels into bytes, so the
        // expected strings hold whole numbers rather than floats.
        Color32 c32 = c;
        return c32.r + "," + c32.g + "," + c32.b;
    }

    static FarbanjeManager Farbanje()
    {
        return GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
    }

    /// <summary>
    /// Presses slot 0 to 2 on card k, then runs the scene before the caller asserts, in the same
    /// way Open does.
    /// </summary>
    static void Tap(int k, int slot)
    {
        Scena.Thumbs(k)[slot].clikOnMe();
        Scena.Run();
    }

    /// <summary>
    /// Returns the manager so a test can read countKartice or open another category on the same
    /// scene.
    /// </summary>
    static ShopKarticeManager Open(string category)
    {
        ShopKarticeManager shop = Scena.Build();
        shop.OpenCategory(category);
        Scena.Run();
        return shop;
    }

    static string Shelf(int k)
    {
        // Gives the card's page number, then its three thumbs as Scena.Thumb writes them: "-" for
        // an empty slot, "owned" or a price, "BUY" while the buy holder is open, and "ad" plus the
        // prefab name for an ad.
        return Scena.Kartica(k).MyCurrentCardNum + ": " + string.Join(" | ", System.Array.ConvertAll(Scena.Thumbs(k), Scena.Thumb));
    }

    [Fact]
    public void ShelfPagesFromCardNamesAndWrapsBothWays()
    {
        ShopKarticeManager shop = Open("LAKOVI");
        // With three slots per card, 14 items need ceil(14/3) = 5 pages.
        Assert.Equal(5, shop.countKartice);
        Assert.Equal("0: lak_01 owned | lak_02 owned | lak_03 20", Shelf(0));
        Assert.Equal("3: lak_10 50 | lak_11 60 | lak_12 60", Shelf(3));

        // Kartica_0 leaves the top and comes in below Kartica_3 as page 4, the part-filled last.
        Scena.Drag(1.5f);
        Assert.Equal("4: lak_13 80 | lak_14 100 | -", Shelf(0));

        // Back down: it returns as page 0, and Kartica_3 leaves the bottom as page 3-4 = 4.
        Scena.Drag(-4f);
        Assert.Equal("0: lak_01 owned | lak_02 owned | lak_03 20", Shelf(0));
        Assert.Equal("4: lak_13 80 | lak_14 100 | -", Shelf(3));

        // Opening a category puts each card back in its place for the page its name gives.
        shop.OpenCategory("LAKOVI");
        Scena.Run();
        Assert.Equal("3: lak_10 50 | lak_11 60 | lak_12 60", Shelf(3));
        Assert.Equal(-5f, Scena.Kartica(3).transform.localPosition.y);
    }

    [Fact]
    public void AdPlacesShowThePrefabsInTurnAndTheItemsMoveOn()
    {
        ShopKarticeManager shop = Scena.Build();
        shop.native.isLoaded = true;
        GameObject.Find("NativeAd2").GetComponent<NativeAdTest>().isLoaded = true;
        shop.OpenCategory("LAKOVI");
        Scena.Run();
        // The two loaded ads take item places, so 14 items plus 2 ads fill 16 slots, and
        // ceil(16/3) = 6 pages.
        Assert.Equal(6, shop.countKartice);
        Assert.Equal("1: lak_04 20 | lak_05 30 | ad NativeShopItemPrefab2(Clone)", Shelf(1));
        Assert.Equal("2: lak_06 30 | lak_07 40 | lak_08 40", Shelf(2));
        Assert.Equal("3: ad NativeShopItemPrefab(Clone) | lak_09 50 | lak_10 50", Shelf(3));

        // Without the second ad, an even counter falls back to the first prefab.
        GameObject.Find("NativeAd2").GetComponent<NativeAdTest>().isLoaded = false;
        shop.OpenCategory("LAKOVI");
        Scena.Run();
        // The second opening leaves Interfejs.counter at 4.
        Assert.Equal(4, Interfejs.counter);
        Assert.Equal("1: lak_04 20 | lak_05 30 | ad NativeShopItemPrefab(Clone)", Shelf(1));
        Scena.Drag(-5f);
        // The last page is 5: slots 0 to 14 hold lak_01 to lak_13 and both ads, so lak_14 lands in
        // slot 15, the first slot of page 5.
        Assert.Equal("5: lak_14 100 | - | -", Shelf(3));
    }

    [Fact]
    public void CategoryBindsItsThumbsAndLanguageSetsTheBuyLabel()
    {
        Scena.Build();
        ModeManager.mode = "STICKERS";
        Application.systemLanguage = SystemLanguage.Serbian;
        // The language is set before SetLanguage is called, so the Serbian label is the one read
        // back below.
        Scena.Kartica(0).SetLanguage();
        Assert.IsType<ShopItemStiker>(Scena.Kartica(0).shopItem0);
        Assert.Equal("KUPI", Scena.Kartica(0).shopItem2.transform.FindChild("BUY holder").GetComponent<TextMesh>().text);

        ShopKarticeManager shop = Open("CIRKONI");
        Assert.IsType<ShopItemCirkon>(Scena.Kartica(3).shopItem1);
        Assert.Equal(1, shop.countKartice);
        // CIRKONI fills one page, and Kartica(1) still shows page 0, with every slot empty.
        Assert.Equal("0: - | - | -", Shelf(1));
        Scena.Kartica(0).SetTypeThumb("NAILS");
        Assert.Null(Scena.Kartica(0).shopItem0);
    }

    [Fact]
    public void ThumbsShowTheirItems()
    {
        Open("LAKOVI");
        Transform bottle = Scena.Thumbs(0)[0].itemHolder.transform.GetChild(0);
        Assert.Equal("200,20,40", Rgb(bottle.FindChild("ChinaGlazeLak").GetComponent<Renderer>().material.GetColor("_BaseColor")));
        Assert.Equal("poklopac", bottle.FindChild("poklopac").name);
        Scena.Drag(1.5f);
        // After the drag the thumb keeps the same bottle object and does not add a second one;
        // only the colour changes, to the item on the new page.
        Assert.Same(bottle, Scena.Thumbs(0)[0].itemHolder.transform.GetChild(0));
        Assert.Equal(1, Scena.Thumbs(0)[0].itemHolder.transform.childCount);
        Assert.Equal("100,200,230", Rgb(bottle.FindChild("ChinaGlazeLak").GetComponent<Renderer>().material.GetColor("_BaseColor")));
        Assert.Equal("Lak_glitter", Scena.Thumbs(0)[1].itemHolder.transform.GetChild(0).FindChild("ChinaGlazeLak").GetComponent<Renderer>().material.name);
        Assert.Equal("Poklopac_2", Scena.Thumbs(0)[1].itemHolder.transform.GetChild(0).FindChild("poklopac").GetComponent<MeshFilter>().mesh.name);

        Open("PATERNS");
        Material quad = Scena.Thumbs(1)[0].itemHolder.transform.GetChild(0).FindChild("Quad").GetComponent<Renderer>().material;
        // The offsets are floats, so they are compared to four decimal places.
        Assert.Equal(0.825f, quad.GetTextureOffset("_node_2").x, 4);
        Assert.Equal(0.575f, quad.GetTextureOffset("_node_2").y, 4);
        Assert.Equal("255,240,150", Rgb(quad.GetColor("_node_7")));

        Open("STICKERS");
        Assert.Equal("stiker_02", Scena.Thumbs(0)[1].itemHolder.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void BuyHolderOpensMovesAndClosesOffScreen()
    {
        Open("PATERNS");
        Tap(1, 0);
        // The first tap on an unowned item only opens its buy holder, and no gems are spent.
        Assert.Equal("1: patern_04 25 BUY | patern_05 40 | -", Shelf(1));
        Tap(0, 2);
        Assert.Equal("1: patern_04 25 | patern_05 40 | -", Shelf(1));
        // Tapping another thumb moves the buy holder there and closes it on patern_04.
        Assert.Equal("0: patern_01 owned | patern_02 owned | patern_03 25 BUY", Shelf(0));
        Scena.Drag(0.4f);
        Assert.Same(Scena.Thumbs(0)[2], ShopKarticeManager.pressedShopItem);
        // A 0.4 drag keeps the pressed item; a further 0.2, 0.6 in all, closes the holder and
        // clears pressedShopItem.
        Scena.Drag(0.2f);
        Assert.Equal("0: patern_01 owned | patern_02 owned | patern_03 25", Shelf(0));
        Assert.Null(ShopKarticeManager.pressedShopItem);
    }

    [Fact]
    public void BuyingTakesGemsAndAppliesOnlyWhenTheyCover()
    {
        Open("LAKOVI");
        PlayerPrefs.SetInt("Gems", 40);
        // Two taps buy an item: the first opens the buy holder and the second pays.
        Tap(0, 2);
        Tap(0, 2);
        Tap(1, 0);
        Tap(1, 0);
        // lak_03 and lak_04 each cost 20, so 40 - 20 - 20 = 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
        Assert.Equal("0: lak_01 owned | lak_02 owned | lak_03 owned", Shelf(0));
        Assert.Equal("250,200,0", Rgb(Farbanje().boja));
        Assert.True(GameObject.Find("Kreditna kartica").GetComponent<Animation>().IsPlaying("Kreditna kartica placa"));

        Tap(1, 1);
        Tap(1, 1);
        // lak_05 costs 30 but only 0 gems are left, so the item stays unbought and the colour
        // keeps its value from lak_04.
        Assert.Equal("1: lak_04 owned | lak_05 30 | lak_06 30", Shelf(1));
        Assert.Equal("250,200,0", Rgb(Farbanje().boja));

        // A fresh read of the catalogue keeps what was bought.
        Parser.ParseKatalog();
        // Index 3 is lak_04, which was bought, so its price now reads 0; lak_05 at index 4 keeps
        // 30.
        Assert.Equal(0, Parser.listLakovi[3].price);
        Assert.Equal(30, Parser.listLakovi[4].price);
    }

    [Fact]
    public void OwnedPolishAndStickerApply()
    {
        Open("LAKOVI");
        Tap(0, 1);
        FarbanjeManager fm = Farbanje();
        Assert.Equal("240,120,160 regular", Rgb(fm.boja) + " " + fm.type);
        Assert.Equal("Lak_1 Staklo_1 Poklopac_1", fm.meshLak.name + " " + fm.meshStaklo.name + " " + fm.meshPoklopac.name);
        // The Farbanje manager receives the thumb's own material object, not a copy with the same
        // colour.
        Assert.Same(Scena.Thumbs(0)[1].itemHolder.transform.GetChild(0).FindChild("ChinaGlazeLak").GetComponent<Renderer>().material, fm.lak);

        Open("STICKERS");
        // The sticker goes to StikerInterface_4, whose number comes from lastCirkonPresed.
        Parser.lastCirkonPresed = 4;
        Tap(0, 0);
        Assert.Equal("stiker_01", GameObject.Find("StikerInterface_4").GetComponent<Stiker>().dataItem.idStiker);
        Assert.Equal("stiker_01", GameObject.Find("StikerInterface_4").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("stiker_01", GameObject.Find("Farbanje").GetComponent<StikerManager>().stikeri[0].idStiker);
    }

    [Fact]
    public void OwnedPatternGoesToTheNailsShelfAndTheCameraFollowsWhenZoomedOut()
    {
        Open("PATERNS");
        Parser.lastCirkonPresed = 3;
        Parser.isZoomOut = true;
        Parser.lastPrstPresed = GameObject.Find("Prst_3").transform;
        Tap(0, 1);
        Assert.Equal("patern_02", GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().dataItem.idPatern);
        Assert.Equal("patern_02", Farbanje().patern.idPatern);
        // Because isZoomOut is true, the camera moves to x = 4.5 for Prst_3.
        Assert.Equal(4.5f, GameObject.Find("Main Camera").transform.position.x);

        Parser.lastCirkonPresed = 1;
        Parser.isZoomOut = false;
        Parser.lastPrstPresed = GameObject.Find("Prst_1").transform;
        Tap(0, 0);
        Assert.Equal("patern_01", GameObject.Find("drugaPolica za kupovinu nova_5").GetComponent<Patern>().dataItem.idPatern);
        Assert.Equal("patern_02", GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().dataItem.idPatern);
        Assert.Equal("patern_01", Farbanje().patern.idPatern);
        // With isZoomOut false, the camera target is still Prst_3 from the first tap, even though
        // lastPrstPresed now points at Prst_1.
        Assert.Equal("Prst_3", GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target.name);
    }
}
