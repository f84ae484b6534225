using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game's state is static: each test builds a fresh scene, and they run one at a time.
public class ShopTests
{
    static string Shelf(int k)
    {
        return Scena.Kartica(k).MyCurrentCardNum + ": " + string.Join(" | ", System.Array.ConvertAll(Scena.Thumbs(k), Scena.Thumb));
    }

    [Fact]
    public void ShelfPagesFromCardNamesAndWrapsBothWays()
    {
        ShopKarticeManager shop = Scena.Build();
        shop.OpenCategory("LAKOVI");
        Scena.Run();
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
    }
}
