/*
 * Shop thumbnail for PaternItem data, built on the same purchase and click flow as the other
 * ShopItem subclasses. setShopItem always clears the holder and clones "PaternInstanca", then sets
 * the quad's colour and texture window from the item. Applying an owned pattern sends it to one of
 * two shelf objects, which one depending on Parser.lastCirkonPresed. It then moves the camera
 * target when zoomed out and calls FarbanjeManager.SetPatern with the matching shelf name. Native
 * ad mode works as in the other thumbnails, using the static Interfejs.counter.
 */
using UnityEngine;

public class ShopItemPatern : ShopItem
{
    //NATIVE
	public NativeAdTest native;
	public  NativeAdTest native2;
	//NATIVE

    private PaternItem dataItem;


    /// <summary>
    /// A priced item first opens its buy holder, and only a click with isInBuyMode set runs
    /// Parser.buyItem. Items priced 0 are applied at once.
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


            // A failed purchase leaves the price nonzero, so the apply block below is skipped but
            // the buy holder still closes.
            if (dataItem.price != 0)
                if (Parser.buyItem(dataItem.idPatern, dataItem.price))
                {

                    GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                    GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);

                    GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);

                    GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                    itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");
                    dataItem.price = 0;
                    cena.text = string.Empty;
                    GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                    Debug.Log("Patern: FALSE");
                    native.inShop = false;
					native2.inShop = false;
                }

            // The shared pressed item is reset on every path through this branch, so no thumbnail
            // stays marked after a purchase attempt.
            ShopKarticeManager.pressedShopItem = null;
            isInBuyMode = false;
            transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");

            if (dataItem.price == 0)
            {
 
                // Value 3 selects "Polica za kupovinu nova_5", and any other value selects
                // "drugaPolica za kupovinu nova_5". The same choice is repeated for
                // FarbanjeManager below so that both use the same shelf.
                if (Parser.lastCirkonPresed == 3) 
				{
					GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().SetPatern(dataItem);
				}else{
					GameObject.Find("drugaPolica za kupovinu nova_5").GetComponent<Patern>().SetPatern(dataItem);
				}

				// The camera target is changed only in the zoomed-out state, and it is set to the
				// last pressed finger value kept in Parser.
				if (Parser.isZoomOut) 
				{
                    GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
				}

               FarbanjeManager fm= GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
               if (Parser.lastCirkonPresed == 3)
               {
                   fm.SetPatern("Polica za kupovinu nova_5");
               }
               else
               {
                   fm.SetPatern("drugaPolica za kupovinu nova_5");
               }

                // base.clikOnMe runs only after the pattern has been applied to the shelf and to
                // FarbanjeManager.
                base.clikOnMe();

                Debug.Log("Patern: FALSE");
                native.inShop = false;
				native2.inShop = false;

				Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb patern!");
            }
        }
        else if (ShopKarticeManager.pressedShopItem == null)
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
        // Every call clears and clones a new instance, unlike the lacquer thumbnail, which can
        // reuse its model. clearItem nulls dataItem before it is set again.
        clearItem();
        dataItem = (PaternItem)item;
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

        GameObject ins = (GameObject)GameObject.Instantiate(GameObject.Find("PaternInstanca"));
        ins.transform.parent = itemHolder.transform;
        ins.transform.localPosition = new Vector3(0.0f, 0.4f, 0.0f);

        // Renderer.material gives this quad its own material instance, so these shader settings
        // affect only this thumbnail.
        ins.transform.FindChild("Quad").GetComponent<Renderer>().material.SetColor("_node_7", dataItem.mainColor);
        //kada stavim pattern
        ins.transform.FindChild("Quad").GetComponent<Renderer>().material.SetTextureScale("_node_2", new Vector2(0.1f, 0.1f));

        // The offset steps in quarters with a 0.075 margin and a 0.1 scale. For example,
        // texOffsetX 2 and texOffsetY 1 give an offset of (0.575, 0.325).
        ins.transform.FindChild("Quad").GetComponent<Renderer>().material.SetTextureOffset("_node_2", new Vector2((0.25f * dataItem.texOffsetX + 0.075f), (0.25f * dataItem.texOffsetY + 0.075f)));
    }
	/// <summary>
	/// In nativeMode only the base clear runs, and dataItem is kept.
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
    /// Rebuilds from the current dataItem, which clones a new pattern instance. It is skipped in
    /// nativeMode or when there is no item.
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
		// The caller sets nativeMode to true first, so clearItem does only the base clear.
		base.setNativeItem ();
		clearItem();
		
		GameObject instanca;
		// The counter is static and shared: odd values use the first prefab, and even values use
		// the second when native2 has loaded. Each call moves the counter on by one.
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
		// With worldPositionStays false, the local position set above is kept relative to
		// itemHolder.
		instanca.transform.SetParent(this.itemHolder.transform, false);

	}
//NATIVE
}
