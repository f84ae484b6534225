using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The catalogue, the player's gems and purchases, the bottle meshes, and what the painting screen
/// records of the nail and finger last pressed.
/// </summary>
public class Parser
{
    public static List<LakItem> listLakovi;
    public static List<PaternItem> listPaterni;
    public static List<StikerItem> listStikeri;

    public static int lastCirkonPresed;
    public static bool isZoomOut;
    public static Transform lastPrstPresed;

    /// <summary>
    /// Reads Resources/Katalog.txt, a line an item: LAK;id;price;r,g,b;type;meshBocica;meshPoklopac,
    /// PATERN;id;price;r,g,b;texOffsetX;texOffsetY or STIKER;id;price. A bought item comes with
    /// price 0.
    /// </summary>
    public static void ParseKatalog()
    {
        listLakovi = new List<LakItem>();
        listPaterni = new List<PaternItem>();
        listStikeri = new List<StikerItem>();
        foreach (string linija in ((TextAsset)Resources.Load("Katalog")).text.Split('\n'))
        {
            string[] p = linija.Trim().Split(';');
            if (p.Length < 3)
                continue;
            int price = PlayerPrefs.GetInt(p[1]) == 1 ? 0 : int.Parse(p[2]);
            switch (p[0])
            {
                case "LAK":
                    listLakovi.Add(new LakItem { idLak = p[1], price = price, mainColor = Boja(p[3]), type = p[4], meshBocica = p[5], meshPoklopac = p[6] });
                    break;
                case "PATERN":
                    listPaterni.Add(new PaternItem { idPatern = p[1], price = price, mainColor = Boja(p[3]), texOffsetX = int.Parse(p[4]), texOffsetY = int.Parse(p[5]) });
                    break;
                case "STIKER":
                    listStikeri.Add(new StikerItem { idStiker = p[1], price = price });
                    break;
            }
        }
    }

    static Color Boja(string rgb)
    {
        string[] c = rgb.Split(',');
        return new Color32(byte.Parse(c[0]), byte.Parse(c[1]), byte.Parse(c[2]), 255);
    }

    /// <summary>
    /// Takes the price from the player's gems and records the item as bought, or changes nothing
    /// and returns false when the gems do not cover it.
    /// </summary>
    public static bool buyItem(string id, int price)
    {
        int gems = PlayerPrefs.GetInt("Gems");
        if (gems < price)
            return false;
        PlayerPrefs.SetInt("Gems", gems - price);
        PlayerPrefs.SetInt(id, 1);
        return true;
    }

    public static Mesh GetMeshLak(string meshBocica)
    {
        return (Mesh)Resources.Load("Meshes/Lak_" + meshBocica);
    }

    public static Mesh GetMeshStaklo(string meshBocica)
    {
        return (Mesh)Resources.Load("Meshes/Staklo_" + meshBocica);
    }

    public static Mesh getMeshPoklopca(int meshPoklopac)
    {
        return (Mesh)Resources.Load("Meshes/Poklopac_" + meshPoklopac);
    }
}
