/*
 * A row for a real-money currency pack. Init shows the pack's name, its yuan price, the amount it
 * grants and an icon, and the buy button passes the pack to the onBuy callback.
 */
using UnityEngine;

public class ShopPropItem : MonoBehaviour {
    public delegate void OnBuy(ShopProp sp);

    public UILabel labelName;
    public UILabel labelCoinCount;
    public UILabel labelPrice;
    public UISprite spriteCoin;

    ShopProp shopProp;
    public OnBuy onBuy;

    void Awake() {
        // Blanks name and price on rows that were never initialized; the amount label and icon are
        // left as they are.
        if (shopProp == null) {
            Reset();
        }
    }

    public void Init(ShopProp shopProp, OnBuy os, int index) {
        this.shopProp = shopProp;
        onBuy = os;

        if (shopProp != null) {
            if (labelName != null) {
                labelName.text = shopProp.name;
            }
            if (labelPrice != null) {
                // The price is shown in whole yuan with a fixed .00 suffix; for example,
                // moneyPrice 6 displays as 6.00 after the yuan sign.
                labelPrice.text = "￥" + shopProp.moneyPrice + ".00";
            }
            // When a pack grants both coin and money, the money text and icon set below replace
            // the coin ones.
            if (shopProp.coinCount > 0) {
                if (labelCoinCount != null) {
                    labelCoinCount.text = GameConst.TEXT_SHOP_COIN_INFO[GameConst.LANGUAGE_TYPE]
                        + shopProp.coinCount + GameConst.TEXT_SHOP_COIN[GameConst.LANGUAGE_TYPE];
                }
                if (spriteCoin != null) {
                    spriteCoin.spriteName = shopProp.coinName;
                }
            }
            if (shopProp.moneyCount > 0) {
                if (labelCoinCount != null) {
                    labelCoinCount.text = GameConst.TEXT_SHOP_MONEY_INFO[GameConst.LANGUAGE_TYPE]
                        + shopProp.moneyCount + GameConst.TEXT_SHOP_MONEY[GameConst.LANGUAGE_TYPE];
                }
                if (spriteCoin != null) {
                    spriteCoin.spriteName = shopProp.moneyName;
                }
            }
        }
    }

    void Reset() {
        if (labelName != null) {
            labelName.text = string.Empty;
        }
        if (labelPrice != null) {
            labelPrice.text = string.Empty;
        }
    }

    public void OnButtonBuy() {
        if (onBuy != null) {
            onBuy(shopProp);
        }
    }
}
