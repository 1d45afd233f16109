/*
 * Weapon shop panel. It lists the player's saved weapons, shows the selected weapon's name, level,
 * damage, buttons, price and a spinning model, and handles unlock, upgrade and equip. DoInit
 * blanks the display, then ShowWeapon rebuilds the list and selects a weapon. Each button changes
 * the weapon through WeaponManager or the saved data, then rebuilds the list. The selection is
 * kept in curWeapon and curWeaponItem across rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
public class PanelWeapon : PanelBasic
{
    public GameObject[] Page;
    public Transform modelParent;
  
    public UILabel labelName;
    public UILabel labelInfo;
    public UIButton buttonUnlock;
    public UIButton buttonUpgrade;
    public UIButton buttonEquip;
    public PriceItem priceItem;
    public ScrollHandler sh_Weapon;

    private Weapon curWeapon;
    private WeaponItem curWeaponItem;

    void Update()
    {
        // Turns the model 15 degrees per second around its local up axis, independent of frame
        // rate.
        modelParent.Rotate(Vector3.up, 15*Time.deltaTime);
    }

    public override void DoInit()
    {
        InitData();
        ShowWeapon();
    }
    public override void DoReset()
    {
    }
    private void ShowWeapon()
    {
        sh_Weapon.Clear();
        List<Weapon> listData = DataManager.GetData().weapons;
        for (int i = 0; i < listData.Count; i++)
        {
            GameObject go = sh_Weapon.Create();
            WeaponItem item = go.GetComponent<WeaponItem>();
            item.Init(listData[i], OnSelectWeapon);
            // The first main weapon is picked only when nothing is selected yet.
            // Otherwise the current selection is kept and matched to its new item, because the
            // list was just rebuilt.
            if (curWeapon == null && listData[i].useIndex == GameConst.USE_INDEX_MAIN)
            {
                curWeapon = listData[i];
                curWeaponItem = item;
            }
            else if (curWeapon == listData[i])
            {
                curWeaponItem = item;
            }
        }
        // Checks the selected item's toggle, then redraws the info and model for the current
        // weapon from the rebuilt list.
        curWeaponItem.toggle.value = true;
        OnSelectWeapon(curWeapon);
        sh_Weapon.Reposition();
        
    }
    private void ShowWeaponInfo(Weapon weapon)
    {
        if (labelName != null)
        {
            labelName.text = weapon.name;
        }
        if (labelInfo != null)
        {
            string addDamage;
            // Below the maximum level, the label also shows the damage after the next upgrade. For
            // example, damage 10 with damageAdd 5 reads "10 --> 15", with the arrow part coloured.
            if (weapon.level < GameConst.WEAPON_MAX_LEVEL)
            {
                addDamage = "[1fd20a] --> " + (weapon.damage + weapon.damageAdd);
            }
            else
            {
                addDamage = string.Empty;
            }
            // Level is stored from zero and shown plus one, so level 0 reads as 1.
            labelInfo.text =
                 GameConst.TEXT_LEVEL[GameConst.LANGUAGE_TYPE] + ": [ff8a00]" + (weapon.level + 1).ToString() + "[-]" + "\n" +
                 GameConst.TEXT_WEAPON_DAMAGE[GameConst.LANGUAGE_TYPE] + ": [ff8a00]" + weapon.damage + "[-]" + addDamage;
        }
        if (buttonUnlock != null && buttonUpgrade != null)
        {
            buttonUnlock.gameObject.SetActive(!weapon.isUnlock);
            // Upgrade shows only for an unlocked weapon below the maximum level, and unlock shows
            // only while the weapon is locked.
            buttonUpgrade.gameObject.SetActive(weapon.isUnlock && weapon.level < GameConst.WEAPON_MAX_LEVEL);
        }
        if (buttonEquip != null)
        {
            buttonEquip.gameObject.SetActive(weapon.isUnlock);
        }
        // The upgrade price is looked up by the current level, so upgradePrice needs an entry for
        // each level below the maximum. At the maximum level, the price stays as it was reset in
        // OnSelectWeapon.
        if (priceItem != null && weapon.level < GameConst.WEAPON_MAX_LEVEL)
        {
            if (weapon.isUnlock)
            {
                priceItem.Init(weapon.upgradePrice[weapon.level], 0);
            }
            else
            {
                priceItem.Init(0, weapon.unlockPrice);
            }
        }
        CreateModel(WeaponManager.GetWeaponModel(weapon.weaponType));
    }
    /// <summary>
    /// Blanks the labels, hides the unlock and upgrade buttons and resets the price before the
    /// first selection fills them in; the equip button is left as it is.
    /// </summary>
    private void InitData()
    {
        if (labelName != null)
        {
            labelName.text = string.Empty;
        }
        if (labelInfo != null)
        {
            labelInfo.text = string.Empty;
        }
        if (buttonUnlock != null)
        {
            buttonUnlock.gameObject.SetActive(false);
        }
        if (buttonUpgrade != null)
        {
            buttonUpgrade.gameObject.SetActive(false);
        }
        if (priceItem != null)
        {
            priceItem.Reset();
        }
    }
    public void OnButtonUnlock()
    {
        if (curWeapon != null)
        {
            WeaponManager.UnLock(curWeapon);
            // Rebuilds the list so its items show the new state, and curWeapon stays selected.
            ShowWeapon();
        }
    }
    public void OnButtonUpgrade()
    {
        if (curWeapon != null)
        {
            WeaponManager.Upgrade(curWeapon);
            ShowWeapon();
        }
    }
    public void OnButtonEquipWeapon()
    {
        EquipWeapon();
    }
    /// <summary>
    /// Callback handed to each list item. The price is reset first because ShowWeaponInfo leaves it
    /// untouched at the maximum level.
    /// </summary>
    private void OnSelectWeapon(Weapon weapon)
    {
        curWeapon = weapon;
        priceItem.Reset();
        ShowWeaponInfo(weapon);
    }
    private void CreateModel(GameObject go)
    {
        CreateObj.Clear(modelParent);
        CreateObj.Create(go, modelParent);
    }
    /// <summary>
    /// Afterwards exactly one weapon is the main one and all others are unequipped. The choice is saved
    /// before the list is rebuilt.
    /// </summary>
    private void EquipWeapon()
    {
        // Weapons are compared by reference, so curWeapon must be an object from this same list.
        List<Weapon> listData = DataManager.GetData().weapons;
        for (int i = 0; i < listData.Count; i++)
        {
            if (curWeapon == listData[i])
            {
                listData[i].useIndex = GameConst.USE_INDEX_MAIN;
            }
            else
            {
                listData[i].useIndex = GameConst.USE_INDEX_NULL;
            }
        }
        DataManager.SaveData();
        ShowWeapon();
    }
}
