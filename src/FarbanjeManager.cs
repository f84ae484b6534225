using UnityEngine;

/// <summary>
/// What the painting side (not in this code) paints with: the polish bottle, colour and type, and
/// the pattern.
/// </summary>
public class FarbanjeManager : MonoBehaviour
{
    public Mesh meshLak, meshStaklo, meshPoklopac;
    public Material lak, staklo, poklopac;
    public Color32 boja;
    public string type;
    public PaternItem patern;

    public void ChangeMeshBocica(LakItem item, Material lak, Material staklo, Material poklopac)
    {
        meshLak = Parser.GetMeshLak(item.meshBocica);
        meshStaklo = Parser.GetMeshStaklo(item.meshBocica);
        meshPoklopac = Parser.getMeshPoklopca(int.Parse(item.meshPoklopac));
        this.lak = lak;
        this.staklo = staklo;
        this.poklopac = poklopac;
    }

    public void ChangeColor(Color32 boja, string type)
    {
        this.boja = boja;
        this.type = type;
    }

    /// <summary>
    /// Takes the pattern shown on the named shelf.
    /// </summary>
    public void SetPatern(string polica)
    {
        patern = GameObject.Find(polica).GetComponent<Patern>().dataItem;
    }
}
