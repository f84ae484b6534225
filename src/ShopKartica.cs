/*
 * A shop card that shows three ShopItem thumbnails, one page of the current item list. Setting
 * MyCurrentCardNum wraps the number into the card range and fills the three slots from that page.
 * When the native ad has loaded, some slots hold ads instead of items. SetTypeThumb picks the
 * thumbnail component for the shop category, and SetStartNum sets the first page from the
 * GameObject name after a delay. Update closes an open buy holder in this card when the card moves
 * out of a vertical band.
 */
using UnityEngine;
using System.Collections;

public class ShopKartica : MonoBehaviour
{

    //Private 
    private ShopKarticeManager shopKarticaManager;

    //Public
    public ShopItem shopItem0,
                        shopItem1,
                        shopItem2;
	/// <summary>
	/// The isLoaded flag of this ad decides which branch of the MyCurrentCardNum setter runs and
	/// whether ad slots are used.
	/// </summary>
	public NativeAdTest native;
    /// <summary>
    /// -1 means no page is shown yet. SetStartNum writes -1 here directly, without the setter, so
    /// the next set counts as a change.
    /// </summary>
    private int myCurrentCardNum = -1;


    //Real
    public int MyCurrentCardNum
    {
        get { return myCurrentCardNum; }
        // Wraps the value into 0..countKartice-1. For example, with 5 cards, -1 becomes 4, -7
        // becomes 3, and 7 becomes 2. The slots are reloaded only when the wrapped number changed
        // or a start fill was requested.
        set
        {
			//NATIVE
			if(!native.isLoaded){
			//NATIVE
            int oldValue = myCurrentCardNum;

            myCurrentCardNum = value;
			
            if (myCurrentCardNum < 0)//obrtanje kartica
            {
                while (myCurrentCardNum < 0)
                {
                    myCurrentCardNum = shopKarticaManager.countKartice + myCurrentCardNum;
                }
            }
            else
                if (myCurrentCardNum >= shopKarticaManager.countKartice)
                {
                    myCurrentCardNum = myCurrentCardNum % shopKarticaManager.countKartice;//racunanje
                }

            if (oldValue != myCurrentCardNum || isSetStartNum)
                {
                    

                    // Card n fills list indices n*thumbCount, +1 and +2. For example, card 2 with
                    // thumbCount 3 uses 6, 7 and 8. An index past the list end empties that slot.
                    if (myCurrentCardNum*shopKarticaManager.thumbCount < 	ModeManager.listCurrentModeItems.Count)
                    {
                        object noviItem0 = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount];
                        // nativeMode is cleared before setShopItem so that the thumbnail's
                        // overrides take their non-native paths.
                        shopItem0.nativeMode = false;
                        shopItem0.setShopItem(noviItem0);
                    }
                    else
                    {
                        shopItem0.clearItem();
                    }

                    if (myCurrentCardNum * shopKarticaManager.thumbCount + 1 < ModeManager.listCurrentModeItems.Count)
                    {
                        object noviItem1 = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount + 1];
                        shopItem1.nativeMode = false;
                        shopItem1.setShopItem(noviItem1);
                    }
                    else
                    {
                        shopItem1.clearItem();
                    }



                    if (myCurrentCardNum * shopKarticaManager.thumbCount + 2 < ModeManager.listCurrentModeItems.Count)
                    {
                        object noviItem2 = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount + 2];
                        shopItem2.nativeMode = false;
                        shopItem2.setShopItem(noviItem2);
                    }
                    else
                    {
                        shopItem2.clearItem();
                    }
                    // The start flag only forces one fill and is cleared afterwards.
                    isSetStartNum = false;
                }
			//NATIVE
			}
			else
			{
			 // The native branch wraps the number in the same way, but checks bounds and reads
			 // items from NativeShopItems.listCurrentModeItems.
			 int oldValue = myCurrentCardNum;

            myCurrentCardNum = value;
			
            if (myCurrentCardNum < 0)//obrtanje kartica
            {
                while (myCurrentCardNum < 0)
                {
                    myCurrentCardNum = shopKarticaManager.countKartice + myCurrentCardNum;
                }
            }
            else
                if (myCurrentCardNum >= shopKarticaManager.countKartice)
                {
                    myCurrentCardNum = myCurrentCardNum % shopKarticaManager.countKartice;//racunanje
                }

            if (oldValue != myCurrentCardNum || isSetStartNum)
            {

                if (myCurrentCardNum*shopKarticaManager.thumbCount < 	NativeShopItems.listCurrentModeItems.Count)
                {
					// Slot 0 may show an ad when (index - 1) % 4 == 0. For example, index 9 with
					// thumbCount 3 is card 3. Index 0 gives -1 in C#, so card 0 never qualifies.
					if((myCurrentCardNum*shopKarticaManager.thumbCount-1)%4 == 0 ){
						
						
						if(native.isLoaded == true)
						{
							Debug.Log("NATIVE");
							// nativeMode must be set before setNativeItem, because the thumbnails'
							// clearItem checks it.
							shopItem0.nativeMode = true;
							shopItem0.setNativeItem ();
						}
						else
						{
                        // When the ad has not loaded, this slot takes the ModeManager list entry
                        // at the same index.
                        object noviItem0 = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount];
                        shopItem0.nativeMode = false;
                        shopItem0.setShopItem(noviItem0);
						}
						
					
					
					}else{

                    object noviItem0 = NativeShopItems.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount];
                    shopItem0.nativeMode = false;
                    shopItem0.setShopItem(noviItem0);
					}
				
                }
                else
                {
                    shopItem0.clearItem();
                }

                // Slot 1 never gets an ad slot test and always shows a list item when one exists.
                if (myCurrentCardNum * shopKarticaManager.thumbCount + 1 < NativeShopItems.listCurrentModeItems.Count)
                {
                    object noviItem1 = NativeShopItems.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount + 1];
                    shopItem1.nativeMode = false;
                    shopItem1.setShopItem(noviItem1);
                }
                else
                {
                    shopItem1.clearItem();
                }



                if (myCurrentCardNum * shopKarticaManager.thumbCount + 2 < NativeShopItems.listCurrentModeItems.Count)
                {
					// The same ad test is applied to slot 2's index. For example, thumbCount 3 on
					// card 1 gives index 5, and (5 - 1) % 4 == 0.
					if((myCurrentCardNum * shopKarticaManager.thumbCount + 2-1)%4 == 0 ){
						
						if(native.isLoaded == true)
						{
							Debug.Log("NATIVE");
							shopItem2.nativeMode = true;
							shopItem2.setNativeItem ();
						}
						else
						{
                        object noviItem2 = ModeManager.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount + 2];
                        shopItem2.nativeMode = false;
                        shopItem2.setShopItem(noviItem2);
						}
						
					
					}else{
                    object noviItem2 = NativeShopItems.listCurrentModeItems[myCurrentCardNum * shopKarticaManager.thumbCount + 2];
                    shopItem2.nativeMode = false;
                    shopItem2.setShopItem(noviItem2);
					}
                }
                else
                {
                    shopItem2.clearItem();
                }
                isSetStartNum = false;
            }
			
			}
			//NATIVE
        }
    }




    /// <summary>
    /// The manager is taken from the parent transform. SetStartNum waits until this reference is
    /// set before it fills the card.
    /// </summary>
    void Awake()
    {
        shopKarticaManager = GetComponent<Transform>().parent.GetComponent<ShopKarticeManager>();

    }

    /// <summary>
    /// All three slots are nulled first, so a category other than the five exact strings leaves
    /// them null. Update then does nothing, and SetLanguage fetches them again.
    /// </summary>
    public void SetTypeThumb(string category)
    {
        shopItem0 = null;
        shopItem1 = null;
        shopItem2 = null;
        Debug.Log("category = " + category);
        switch (category)
        {
            case "CIRKONI":
                shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemCirkon>();
                shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemCirkon>();
                shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemCirkon>();
                break;


            case "JEWELS":

                shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemJewel>();
                shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemJewel>();
                shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemJewel>();
                break;


            case "LAKOVI":
                shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemLak>();
                shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemLak>();
                shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemLak>();
                break;


            case "STICKERS":

                shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemStiker>();
                shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemStiker>();
                shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemStiker>();
                break;


            case "PATERNS":

                shopItem0 = transform.FindChild("Predmet za kupovinu1").GetComponent<ShopItemPatern>();
                shopItem1 = transform.FindChild("Predmet za kupovinu2").GetComponent<ShopItemPatern>();
                shopItem2 = transform.FindChild("Predmet za kupovinu3").GetComponent<ShopItemPatern>();
                break;
        }
    }
    /// <summary>
    /// The slots are fetched lazily from ModeManager.mode when they have not been set. The
    /// coroutine is then started by name on each thumbnail.
    /// </summary>
    public void SetLanguage()
    {
        if (shopItem0 == null)
        {
            SetTypeThumb(ModeManager.mode);
        }

        shopItem0.StartCoroutine("SetLanguage");
        shopItem1.StartCoroutine("SetLanguage");
        shopItem2.StartCoroutine("SetLanguage");

    }
    /// <summary>
    /// Delegates to each thumbnail's clearItem, so in nativeMode only the base clear runs.
    /// </summary>
    public void ClearThumb()
    {
        shopItem0.clearItem();
        shopItem1.clearItem();
        shopItem2.clearItem();
    }
    public void RefreshThumb()
    {
        shopItem0.Refresh();
        shopItem1.Refresh();
        shopItem2.Refresh();
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Forces the next MyCurrentCardNum set to refill the slots even when the number did not
    /// change.
    /// </summary>
    bool isSetStartNum = false;
    /// <summary>
    /// Waits the given number of seconds, then frame by frame until Awake has found the manager,
    /// then sets the first page.
    /// </summary>
    public IEnumerator SetStartNum(float wait)
    {
        yield return new WaitForSeconds(wait);
        while (shopKarticaManager == null)
        {
            yield return null;
        }
        myCurrentCardNum = -1;
        isSetStartNum = true;
        // The card number is the text after the first "_" in the GameObject name, for example
        // "name_3" gives 3. The name must contain an underscore followed by an integer, or Split
        // and Parse fail.
        string[] imena = this.gameObject.name.Split(new string[] { "_" }, System.StringSplitOptions.None);
        MyCurrentCardNum = int.Parse(imena[1]);
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only when SetTypeThumb found all three thumbnails.
        if (shopItem0 != null && shopItem1 != null && shopItem2!=null)
        {
            if (ShopKarticeManager.pressedShopItem!=null)
            {
                // Outside the band of local y from -2.3 to 3.0, an open buy holder that belongs to
                // this card is hidden and the shared pressed item is cleared, so a later click
                // starts from the first buy step.
                if (transform.localPosition.y > 3.0f || transform.localPosition.y < -2.3f)
                {
                    if (ShopKarticeManager.pressedShopItem == shopItem0 || ShopKarticeManager.pressedShopItem == shopItem1||ShopKarticeManager.pressedShopItem==shopItem2)
                    {
                        ShopKarticeManager.pressedShopItem.HideBuyHolder();
                        ShopKarticeManager.pressedShopItem = null;
                    }

                }
            }
        }
    }
}
