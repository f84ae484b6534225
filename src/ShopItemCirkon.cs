/// <summary>
/// Thumb kind that adds nothing to ShopItem, so clikOnMe, setShopItem and Refresh do nothing on it.
/// </summary>
public class ShopItemCirkon : ShopItem
{
}
