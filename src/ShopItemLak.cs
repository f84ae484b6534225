/*
 * Shop thumbnail for LakItem data. setShopItem builds a bottle model under itemHolder, or reuses
 * the one already there, and styles it from the item. clikOnMe then does one of three things: buys
 * the item through Parser.buyItem, applies an owned item to farbanjeManager, or opens this
 * thumbnail's buy holder. ShopKarticeManager.pressedShopItem is static state shared by all
 * thumbnails to track the open buy holder. When nativeMode is set, clicks and refreshes do nothing
 * and setNativeItem places an ad prefab in the holder instead.
 */
using UnityEngine;

public class ShopItemLak : ShopItem
{
    //NATIVE
	public NativeAdTest native;
	public NativeAdTest native2;
	//NATIVE
    private LakItem dataItem;

    /// <summary>
    /// A priced item needs two clicks: the first opens the buy holder, and the second, with
    /// isInBuyMode set, runs the purchase. An item priced 0 is applied on the first click. If this
    /// item is already pressed but not in buy mode, nothing happens.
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

            if (dataItem.price != 0)
                if (Parser.buyItem(dataItem.idLak, dataItem.price))
                {
                    // The same scene object is looked up three times. It is moved 10 units toward
                    // the camera on z, in front of this thumbnail, before it emits.
                    GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                    GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                    GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                    GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                    itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item"); 
                    dataItem.price = 0;
                    cena.text = string.Empty;
                    GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                    Debug.Log("Lakovi: FALSE");
                    native.inShop = false;
					native2.inShop = false;
                }

            // The shared pressed item and this buy mode are reset whether or not the purchase
            // succeeded, so the next click on any thumbnail starts fresh.
            ShopKarticeManager.pressedShopItem = null;
            isInBuyMode = false;

            transform.FindChild("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
			if (dataItem.price == 0) 
			{
                // This reads the materials of the bottle model that setShopItem placed as
                // itemHolder's first child, so setShopItem must have run before this click.
                farbanjeManager.ChangeMeshBocica(dataItem, itemHolder.transform.GetChild(0).FindChild("ChinaGlazeLak").GetComponent<Renderer>().material, itemHolder.transform.GetChild(0).FindChild("ChinaGlazeStaklo").GetComponent<Renderer>().material, itemHolder.transform.GetChild(0).FindChild("poklopac").GetComponent<Renderer>().material);
                farbanjeManager.ChangeColor(dataItem.mainColor, dataItem.type);				
				
				base.clikOnMe();

                Debug.Log("Lakovi: FALSE");
                native.inShop = false;
				native2.inShop = false;

				Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb Lakovi!");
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

    /// <summary>
    /// A model whose name ends in "(Clone)" is one that Instantiate created earlier, so it is
    /// reused instead of cloned again. After that, the method sets the price text and sprite, the
    /// materials, the colour and the three meshes.
    /// </summary>
    public override void setShopItem(object item)
    {
        base.setShopItem(item);
		
        GameObject ins;
        if (itemHolder.transform.childCount != 0 && itemHolder.transform.GetChild(0).name == "LAK za instancu(Clone)")
            ins = itemHolder.transform.GetChild(0).gameObject;
        else
        {
            // Clearing the holder happens only when no clone exists yet. In non-native mode it
            // also nulls dataItem, which is reassigned just below.
            clearItem();
            ins = (GameObject)GameObject.Instantiate(GameObject.Find("LAK za instancu"));
            ins.transform.parent = itemHolder.transform;
            ins.transform.localPosition = new Vector3(0.0f, 0.9f, -0.5f);
            ins.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
        }
        dataItem = (LakItem)item;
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

        // The material is chosen by type, so type "glitter" loads "Material/Lak_glitter". The lid
        // material below is the regular one only for the exact string "regular".
        Material lakM = (Material)Resources.Load("Material/Lak_"+dataItem.type);

        ins.transform.FindChild("ChinaGlazeLak").GetComponent<Renderer>().material = lakM;
		
        if (dataItem.type == "regular")
        {
            Material poklopacM = (Material)Resources.Load("Material/lorealpoklopac_regular_11");
            ins.transform.FindChild("poklopac").GetComponent<Renderer>().material = poklopacM;
        }
        else
        {
            Material poklopacM = (Material)Resources.Load("Material/lorealpoklopac_glitter");
            ins.transform.FindChild("poklopac").GetComponent<Renderer>().material = poklopacM;
        }
				
		
        // The colour is set after the material is assigned. Renderer.material returns this
        // renderer's own instance, so the colour does not change the loaded asset.
        ins.transform.FindChild("ChinaGlazeLak").GetComponent<Renderer>().material.SetColor("_BaseColor", dataItem.mainColor);

        ins.transform.FindChild("ChinaGlazeLak").GetComponent<MeshFilter>().mesh = Parser.GetMeshLak(dataItem.meshBocica);
        
        ins.transform.FindChild("ChinaGlazeStaklo").GetComponent<MeshFilter>().mesh = Parser.GetMeshStaklo(dataItem.meshBocica);
		
		// meshPoklopac is stored as text and must parse as an integer, for example "3". Any other
		// text makes int.Parse throw before the lid mesh is set.
		ins.transform.FindChild("poklopac").GetComponent<MeshFilter> ().mesh = Parser.getMeshPoklopca(int.Parse(dataItem.meshPoklopac));

    }
	/// <summary>
	/// In nativeMode only the base clearing runs, so dataItem and the sprite are kept.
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
    /// Rebuilds the thumbnail from the current dataItem so that price changes show. It is skipped
    /// in nativeMode or when there is no item.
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
		// ShopKartica sets nativeMode to true before calling this, so clearItem takes its native
		// branch and dataItem survives.
		base.setNativeItem ();
		clearItem();
		
		GameObject instanca;
		// Interfejs.counter is static and shared by every thumbnail type, so ad prefabs alternate
		// across the whole shop. For example, counter 3 is odd and uses "NativeShopItemPrefab",
		// then becomes 4. The next call is even and uses "NativeShopItemPrefab2" if native2 has
		// loaded.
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
		// Passing false keeps the local values, so the prefab sits at (0, 0, -0.5) relative to
		// itemHolder.
		instanca.transform.SetParent(this.itemHolder.transform, false);

	}
//NATIVE
}
