/*
 * Drives the shop from standard input: Scena.Build creates the scene, and Scena.Run lets its
 * start-up frames and coroutines finish before the first print. Each non-blank line is split on
 * spaces and handed to Do, which checks the words and then acts on the shop or on the static state
 * the scripts read. A refused line prints the usage and runs no frames. An accepted one is
 * followed by ten frames and a fresh Print, which finds every object by the names Scena gave it,
 * so those names must stay in step between the two files.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the shop. Builds the scene, then reads one command a line until
/// the input ends; after each it runs frames and prints the shelf and the painting side.
/// </summary>
class Program
{
    static readonly string[] categories = { "LAKOVI", "PATERNS", "STICKERS", "CIRKONI", "JEWELS" };

    static void Main()
    {
        ShopKarticeManager shop = Scena.Build();
        Scena.Run();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                continue;
            if (!Do(shop, w))
            {
                Console.WriteLine("wrong command: " + line + " (open CATEGORY | tap CARD SLOT | drag AMOUNT | ad 1|2 | language English|Serbian | nail N [zoom])");
                continue;
            }
            Scena.Run();
            Print();
        }
    }

    static bool Do(ShopKarticeManager shop, string[] w)
    {
        int a = 0, b = 0;
        // Parsed once for all cases: a stays 0 when w[1] is not an integer, so each case that
        // reads a also checks number.
        bool number = w.Length > 1 && int.TryParse(w[1], out a);
        switch (w[0])
        {
            case "open":
                if (w.Length != 2 || !categories.Contains(w[1]))
                    return false;
                shop.OpenCategory(w[1]);
                return true;
            case "tap":
                // Card 0 to 3 and slot 0 to 2 match the four cards Scena builds and the three
                // slots Thumbs returns; a slot that is still null is refused rather than tapped.
                if (w.Length != 3 || !number || !int.TryParse(w[2], out b) || a < 0 || a > 3 || b < 0 || b > 2 || Scena.Thumbs(a)[b] == null)
                    return false;
                Scena.Thumbs(a)[b].clikOnMe();
                return true;
            case "drag":
                float amount;
                if (w.Length != 2 || !float.TryParse(w[1], out amount))
                    return false;
                Scena.Drag(amount);
                return true;
            case "ad":
                if (w.Length != 2 || !number || a < 1 || a > 2)
                    return false;
                // Only sets the flag; from then on countKartice counts NativeShopItems' list, the
                // one with empty places for ads, instead of ModeManager's.
                GameObject.Find(a == 1 ? "NativeAd" : "NativeAd2").GetComponent<NativeAdTest>().isLoaded = true;
                return true;
            case "language":
                SystemLanguage language;
                // Enum.TryParse also accepts a plain number, so language 1000 would parse;
                // IsDefined refuses values that name no member. Names match case-sensitively, so
                // english is refused.
                if (w.Length != 2 || !Enum.TryParse(w[1], out language) || !Enum.IsDefined(language))
                    return false;
                Application.systemLanguage = language;
                // The labels change only when each of the four cards rereads the language; the
                // frames that follow in Main let any coroutine this starts finish.
                for (int k = 0; k < 4; k++)
                    Scena.Kartica(k).SetLanguage();
                return true;
            case "nail":
                // Accepts nail N or nail N zoom, with N from 0 to 4, the fingers Prst_0 to Prst_4
                // that Scena creates.
                if (w.Length > 3 || !number || a < 0 || a > 4 || (w.Length == 3 && w[2] != "zoom"))
                    return false;
                Parser.lastCirkonPresed = a;
                Parser.lastPrstPresed = GameObject.Find("Prst_" + a).transform;
                // The third word can only be zoom by this point, so its presence alone marks
                // zoom-out.
                Parser.isZoomOut = w.Length == 3;
                return true;
        }
        return false;
    }

    static void Print()
    {
        for (int k = 0; k < 4; k++)
        {
            ShopKartica kartica = Scena.Kartica(k);
            // The page and the y together show the wrap: a card scrolled past either end jumps by
            // the column height, and its page jumps by the card count.
            Console.WriteLine("Kartica_" + k + " page " + kartica.MyCurrentCardNum + " at y " + kartica.transform.localPosition.y + ": " + string.Join(" | ", Scena.Thumbs(k).Select(Scena.Thumb)));
        }
        // GetChild(0) is the first thumb, Predmet za kupovinu1, because Scena adds the thumbs in
        // order; its BUY holder text is what SetLanguage writes.
        Console.WriteLine("BUY label: " + GameObject.Find("Kartica_0").transform.GetChild(0).FindChild("BUY holder").GetComponent<TextMesh>().text);
        FarbanjeManager fm = GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
        // The mesh fields stay null until a polish bottle is chosen, hence the null-conditional
        // names.
        Console.WriteLine("gems " + PlayerPrefs.GetInt("Gems") + "; polish " + fm.boja.r + "," + fm.boja.g + "," + fm.boja.b + " " + fm.type + ", bottle " + fm.meshLak?.name + " " + fm.meshStaklo?.name + " " + fm.meshPoklopac?.name);
        Console.WriteLine("pattern: painting " + Scena.Id(fm.patern) + ", shelf " + Scena.Id(GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().dataItem) + ", second shelf " + Scena.Id(GameObject.Find("drugaPolica za kupovinu nova_5").GetComponent<Patern>().dataItem));
        Console.WriteLine("stickers: " + string.Join(" ", Enumerable.Range(0, 5).Select(n => Scena.Id(GameObject.Find("StikerInterface_" + n).GetComponent<Stiker>().dataItem))) + "; applied " + string.Join(" ", GameObject.Find("Farbanje").GetComponent<StikerManager>().stikeri.Select(Scena.Id)));
        Transform target = GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target;
        Console.WriteLine("camera target " + (target == null ? "-" : target.name) + " at x " + GameObject.Find("Main Camera").transform.position.x);
    }
}
