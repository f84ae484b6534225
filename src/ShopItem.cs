using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the shop thumbs: the buy holder, the price text, clearing, and the holder's label.
/// </summary>
public class ShopItem : MonoBehaviour
{
    public bool nativeMode;
    public bool isInBuyMode;
    public GameObject itemHolder;
    public TextMesh cena;
    public Sprite spriteKupljen, spriteCena;
    public FarbanjeManager farbanjeManager;

    public virtual void clikOnMe() { }

    public virtual void setShopItem(object item) { }

    public virtual void Refresh() { }

    public virtual void setNativeItem() { }

    public virtual void clearItem()
    {
        for (int i = itemHolder.transform.childCount - 1; i >= 0; i--)
            Destroy(itemHolder.transform.GetChild(i).gameObject);
        cena.text = string.Empty;
    }

    public void ShowBuyHolder()
    {
        isInBuyMode = true;
        ShopKarticeManager.pressedShopItem = this;
        transform.FindChild("BUY holder").GetComponent<Animation>().PlayFromStart("Buy ulazi");
    }

    public void HideBuyHolder()
    {
        isInBuyMode = false;
        transform.FindChild("BUY holder").GetComponent<Animation>().PlayFromStart("Buy izlazi");
    }

    /// <summary>
    /// The BUY holder's label in the device language, from Resources "Language/<language>".
    /// </summary>
    public IEnumerator SetLanguage()
    {
        TextAsset jezik = (TextAsset)Resources.Load("Language/" + Application.systemLanguage);
        transform.FindChild("BUY holder").GetComponent<TextMesh>().text = jezik.text.Trim();
        yield break;
    }
}
