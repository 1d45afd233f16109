/*
 * A list row for one prop. Init stores the prop and its callbacks, then fills in name,
 * description, count, icon and coin price. The select and buy buttons hand the stored prop back
 * through those callbacks, and a null prop clears every field instead.
 */
using UnityEngine;

public class PropItem : MonoBehaviour {
    public delegate void OnBuy(Prop prop);
    public delegate void OnSelect(Prop prop);

    public UILabel labelName;
    public UILabel labelInfo;
    public UILabel labelCount;
    public UILabel labelUseCount;
    public UISprite spriteIcon;
    public PriceItem priceItem;

    /// <summary>
    /// 道具
    /// </summary>
    public Prop prop;

    /// <summary>
    /// 购买道具的回调
    /// </summary>
    public OnBuy onBuy;
    /// <summary>
    /// 选择道具的回调
    /// </summary>
    OnSelect onSelect;

    void Awake() {
        // Blanks any row whose prop was not set, so an unfilled row shows no leftover text.
        if (prop == null) {
            Reset();
        }
    }

    public void Init(Prop prop, OnSelect os, OnBuy ob = null) {
        this.prop = prop;
        this.onSelect = os;
        this.onBuy = ob;

        if (prop != null) {
            if (labelName != null) {
                labelName.text = prop.name;
            }
            if (labelInfo != null) {
                labelInfo.text = prop.info;
            }
            if (labelCount != null) {
                // The bracketed hex prefix is an NGUI color tag applied to the count text.
                labelCount.text = "[1fd20a]" + GameConst.TEXT_PROPITEM_COUNT[GameConst.LANGUAGE_TYPE] + prop.count;
            }
            if (labelUseCount != null) {
                labelUseCount.text = prop.count.ToString();
            }
            if(spriteIcon != null) {
                // Icon sprites are named "prop" plus the enum value; for example, PropType value 2
                // uses sprite prop2.
                spriteIcon.spriteName = "prop" + (int)prop.propType;
            }
            if (priceItem != null) {
                // Props are priced in coin, which matches PropManager.BuyProp charging coin.
                priceItem.Init(prop.price, 0);
            }
        }
        else {
            Reset();
        }
    }

    void Reset() {
        if (labelName != null) {
            labelName.text = string.Empty;
        }
        if (labelInfo != null) {
            labelInfo.text = string.Empty;
        }
        if (labelCount != null) {
            labelCount.text = string.Empty;
        }
        if (labelUseCount != null) {
            labelUseCount.text = string.Empty;
        }
        if (spriteIcon != null) {
            spriteIcon.spriteName = string.Empty;
        }
        if (priceItem != null) {
            // Init(0, 0) blanks the price widget.
            priceItem.Init(0, 0);
        }
    }

    public void OnButtonSelect() {
        if (onSelect != null) {
            onSelect(prop);
        }
    }

    public void OnButtonBuy() {
        if (onBuy != null) {
            onBuy(prop);
        }
    }
}
