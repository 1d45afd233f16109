/*
 * A shop row for one weapon. Init stores the weapon and the buy callback, then shows its name, its
 * damage at max level, its icon and its money price. The buy button hands the weapon back through
 * the callback.
 */
using UnityEngine;

public class ShopWeaponItem : MonoBehaviour {
    public delegate void OnBuy(Weapon w);

    public UISprite spriteIcon;
    public UILabel labelName;
    public UILabel labelInfo;
    public UIToggle toggle;
    public PriceItem priceItem;

    /// <summary>
    /// 武器
    /// </summary>
    public Weapon weapon;
    /// <summary>
    /// 购买该武器的回调
    /// </summary>
    OnBuy onBuy;

    void Awake() {
        if (weapon == null) {
            Reset();
        }
    }

    public void Init(Weapon weapon, OnBuy ob = null) {
        this.weapon = weapon;
        this.onBuy = ob;
        // The toggle is fetched from this object on every Init, replacing whatever was assigned in
        // the inspector.
        toggle = GetComponent<UIToggle>();

        if (weapon != null) {
            if (labelName != null) {
                labelName.text = weapon.name;
            }
            if (labelInfo != null) {
                // Previews the damage the weapon will have after ShopManager.BuyWeapon, which adds
                // damageAdd times WEAPON_MAX_LEVEL; for example, 10 + 2 × 5 = 20.
                int damageTemp = weapon.damage + weapon.damageAdd * GameConst.WEAPON_MAX_LEVEL;
                labelInfo.text = GameConst.TEXT_SHOP_DAMAGE[GameConst.LANGUAGE_TYPE]
                    + ":[ff8a00]" + damageTemp + "[-]";
            }
            if (spriteIcon != null) {
                spriteIcon.spriteName = "weapon" + (int)weapon.weaponType;
            }
            if(priceItem != null) {
                // Weapons sell for money only, so coin is passed as zero.
                priceItem.Init(0, weapon.buyMaxPrice);
            }
        }
        else {
            Reset();
        }
    }

    void Reset() {
        if (spriteIcon != null) {
            spriteIcon.spriteName = string.Empty;
        }
        if (labelName != null) {
            labelName.text = string.Empty;
        }
        if (labelInfo != null) {
            labelInfo.text = string.Empty;
        }
        if (priceItem != null) {
            priceItem.Init(0, 0);
        }
    }

    /// <summary>
    /// 按钮事件 - 购买武器
    /// </summary>
    public void OnButtonBuy() {
        if (onBuy != null) {
            onBuy(weapon);
        }
    }
}
