/*
 * A shop button with fixed coin and money prices; it shows them on start and passes its index and
 * prices to ShopManager.BuyItem.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour {
    public int shopIndex;

    public int coin;
    public int money;

    /// <summary>
    /// 该商品对应的价格
    /// </summary>
    public PriceItem priceItem;

	void Start () {
        if (priceItem != null) {
            priceItem.Init(coin, money);
        }
	}

    public void OnButtonBuy() {
        ShopManager.BuyItem(shopIndex, coin, money);
    }
}
