/*
 * A selectable weapon row. Init shows the weapon's name, current damage and icon, plus an equipped
 * marker for the main slot and a lock overlay. The select button passes the weapon to the onSelect
 * callback.
 */
using UnityEngine;

public class WeaponItem : MonoBehaviour {
    public delegate void OnSelect(Weapon w);

    public UISprite spriteIcon;
    public UISprite spriteUnlock;
    public UILabel labelName;
    public UILabel labelInfo;
    public UILabel labelEquip;
    public UIToggle toggle;

    /// <summary>
    /// 武器
    /// </summary>
    public Weapon weapon;
    /// <summary>
    /// 选中该武器的回调
    /// </summary>
    OnSelect onSelect;

    void Awake() {
        if (weapon == null) {
            Reset();
        }
    }

    public void Init(Weapon weapon, OnSelect os = null) {
        this.weapon = weapon;
        this.onSelect = os;
        toggle = GetComponent<UIToggle>();

        if (weapon != null) {
            if (labelName != null) {
                labelName.text = weapon.name;
            }
            if (labelInfo != null) {
                labelInfo.text = GameConst.TEXT_WEAPON_DAMAGE[GameConst.LANGUAGE_TYPE] 
                    +": [ff8a00]" + weapon.damage + "[-]";
            }
            if (labelEquip != null) {
                // Only the weapon in the main slot shows the equip marker; any other useIndex
                // hides it.
                this.labelEquip.gameObject.SetActive(weapon.useIndex == GameConst.USE_INDEX_MAIN);
            }
            if (spriteIcon != null) {
                // Sprite names follow "weapon" plus the enum value, the same scheme ShopWeaponItem
                // uses.
                spriteIcon.spriteName = "weapon" + (int)weapon.weaponType;
            }
            if (spriteUnlock != null) {
                spriteUnlock.gameObject.SetActive(!weapon.isUnlock);
            }
        }
        else {
            Reset();
        }
    }

    /// <summary>
    /// Reset leaves labelEquip and spriteUnlock as they were, so a cleared row can still show a
    /// marker or lock overlay from an earlier weapon.
    /// </summary>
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
    }

    /// <summary>
    /// 按钮事件 - 选择武器
    /// </summary>
    public void OnButtonSelect() {
        if (onSelect != null) {
            onSelect(weapon);
        }
    }
}
