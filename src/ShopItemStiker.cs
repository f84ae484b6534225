/*
 * Shop thumbnail for StikerItem data. It uses the same two-click buy flow as the other ShopItem
 * subclasses and shows a cloned "StikerInstanca" preview. An owned sticker is set on the scene
 * object named "StikerInterface_" plus Parser.lastCirkonPresed. That object's data is then added
 * to the StikerManager on "Farbanje". Native ad mode and the static Interfejs.counter alternation
 * behave as in the other thumbnails.
 */
using UnityEngine;

public class ShopItemStiker : ShopItem
{
//NATIVE
	public NativeAdTest native;
	public NativeAdTest native2;
//NATIVE
    private StikerItem dataItem;

    /// <summary>
    /// The first click on a priced sticker opens its buy holder, and the click with isInBuyMode set
    /// buys it. Stickers priced 0 are applied straight away.
    /// </summary>
    public override void clikOnMe()
    {
//NATIVE
		if(!nativeMode){
//NATIVE
        if (dataItem == null)
            return;

        SoundManager.PlayClick();

        if (isInBuyMode || dataItem.price == 0)
        {

            // When Parser.buyItem fails, the price stays nonzero and the apply block is skipped,
            // but the buy holder is still closed below.
            if (dataItem.price != 0)
                if (Parser.buyItem(dataItem.idStiker, dataItem.price))
                {
                    GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                    GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                    
                    GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);

                    GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                    itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");
                    dataItem.price = 0;
                    cena.text = string.Empty;
                    GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                    Debug.Log("Stiker: FALSE");
                    native.inShop = false;
					native2.inShop = false;
                }

            ShopKarticeManager.pressedShopItem = null;
            isInBuyMode = false;
            transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");

            if (dataItem.price == 0)
            {
                // The target object is chosen by number, for example lastCirkonPresed 2 finds
                // "StikerInterface_2".
                GameObject.Find("StikerInterface_"+Parser.lastCirkonPresed).GetComponent <Stiker>().SetStiker(dataItem);

				if (Parser.isZoomOut) 
				{
                    GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
                }

                StikerManager sm = GameObject.Find("Farbanje").GetComponent<StikerManager>();
                sm.AddSticker(GameObject.Find("StikerInterface_" + Parser.lastCirkonPresed).GetComponent<Stiker>().dataItem);

                base.clikOnMe();

                Debug.Log("Stiker: FALSE");
                native.inShop = false;
				native2.inShop = false;

				Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb stiker!");
            }
        }
        else if (ShopKarticeManager.pressedShopItem==null)
        {
            ShowBuyHolder();
        }
        else if (ShopKarticeManager.pressedShopItem != this)
        {
            ShopKarticeManager.pressedShopItem.HideBuyHolder();
            ShowBuyHolder();
        }
//NATIVE
		}
//NATIVE
    }

    public override void setShopItem(object item)
    {
        base.setShopItem(item);
        // clearItem nulls dataItem before it is reassigned, and a new preview is cloned on every
        // call.
        clearItem();
        dataItem = (StikerItem)item;
        if (dataItem.price == 0)
        {
            cena.text = string.Empty;
            GetComponent<SpriteRenderer>().sprite = spriteKupljen;
        }
        else
        {
            cena.text = dataItem.price.ToString();
            GetComponent<SpriteRenderer>().sprite = spriteCena;
        }
        GameObject ins = (GameObject)GameObject.Instantiate(GameObject.Find("StikerInstanca"));
        ins.transform.parent = itemHolder.transform;
        ins.transform.localPosition = new Vector3(0.0f, 0.33f, -0.3f);
        // The preview is scaled to 1.6 and then given this sticker's data through its own Stiker
        // component.
        ins.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
		
			ins.GetComponent <Stiker>().SetStiker(dataItem);

    }
	/// <summary>
	/// In nativeMode only the base clear runs, and the data and sprite are kept.
	/// </summary>
	public override void clearItem()
	{
//NATIVE
		if(!nativeMode){
//NATIVE
        dataItem = null;
		base.clearItem ();

		GetComponent<SpriteRenderer>().sprite = spriteCena;
//NATIVE
		}
		else
		{
		base.clearItem ();
		}
//NATIVE
	}
    /// <summary>
    /// Rebuilds from the current dataItem, which clones a new preview. It is skipped in nativeMode
    /// or when there is no item.
    /// </summary>
    public override void Refresh()
    {
		Debug.Log ("!!!!!!!!!!!!!!!!!!!!!!!!!!! Refresujemo item cirkon!");
        
//NATIVE
		if(!nativeMode){
//NATIVE
        if (dataItem != null)
            setShopItem(dataItem);
//NATIVE
		}
//NATIVE
    }
//NATIVE
	public override void setNativeItem()
	{
		// nativeMode is already true when ShopKartica calls this, so clearItem keeps dataItem.
		base.setNativeItem ();
		clearItem();
		
		GameObject instanca;
		// Odd values of the shared static counter use the first prefab. Even values use the second
		// when native2 has loaded, and otherwise the first.
		if(Interfejs.counter % 2 != 0)
		{
		Interfejs.counter++; 
		instanca = (GameObject)GameObject.Instantiate(GameObject.Find("NativeShopItemPrefab"));
		}else{
		Interfejs.counter++;
			if(native2.isLoaded == true){
			instanca = (GameObject)GameObject.Instantiate(GameObject.Find("NativeShopItemPrefab2"));
			}else{
			instanca = (GameObject)GameObject.Instantiate(GameObject.Find("NativeShopItemPrefab"));
			}
		}
		instanca.transform.localPosition = new Vector3(0, 0, -0.5f);
		instanca.transform.SetParent(this.itemHolder.transform, false);

	}
//NATIVE
}
