/*
 * Maps WeaponType values to prefabs and models by array position and finds the weapon in a given
 * use slot in the save. It also applies paid upgrades and unlocks to saved Weapon records, saving
 * after each change.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 武器管理器
/// </summary>
public class WeaponManager : MonoBehaviour {
    /// <summary>
    /// 武器信息数组
    /// </summary>
    public WeaponInfo[] weapons;
    /// <summary>
    /// 武器模型
    /// </summary>
    public GameObject[] goModels;

    static WeaponManager instance;

    void Awake() {
        instance = this;
    }

    public static WeaponInfo[] GetAllWeapon() {
        return instance.weapons;
    }

    /// <summary>
    /// 获取武器预制体
    /// </summary>
    /// <param name="wt"></param>
    /// <returns></returns>
    public static GameObject GetWeaponPrefab(WeaponType wt) {
        // Both lookups cast WeaponType to an index, so the weapons and goModels arrays must be
        // ordered like the enum.
        return instance.weapons[(int)wt].gameObject;
    }

    /// <summary>
    /// 获取武器模型
    /// </summary>
    /// <param name="wt"></param>
    /// <returns></returns>
    public static GameObject GetWeaponModel(WeaponType wt) {
        return instance.goModels[(int)wt];
    }

    /// <summary>
    /// 武器创建
    /// </summary>
    public static GameObject CreateWeapon(Weapon weapon, Transform parent) {
        //创建武器
        GameObject goTemp = CreateObj.Create(GetWeaponPrefab(weapon.weaponType), parent);
        return goTemp;
    }

    /// <summary>
    /// 根据使用编号获取对应的武器
    /// </summary>
    /// <param name="useIndex"></param>
    /// <returns></returns>
    public static Weapon GetUseWeapon(int useIndex) {
        // Returns the first saved weapon with this useIndex, or null when no weapon occupies the
        // slot.
        List<Weapon> weaponTemp = DataManager.GetData().weapons;
        for (int i = 0; i < weaponTemp.Count; i++) {
            if (weaponTemp[i].useIndex == useIndex) {
                return weaponTemp[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 武器升级
    /// </summary>
    /// <param name="weapon"></param>
    public static void Upgrade(Weapon weapon) {
        // weapon.level indexes upgradePrice, so each entry is the cost of going from that level to
        // the next; for example, a level 0 weapon pays upgradePrice[0].
        if (PlayerManager.IsCoinSufficient(weapon.upgradePrice[weapon.level])) {
            //升级
            weapon.level ++;
            //增加属性
            weapon.damage += weapon.damageAdd;
            weapon.bulletCount += weapon.bulletCountAdd;
            // Each upgrade shortens reload time by reloadTimeAdd while damage and bullet count
            // rise by their own Add values.
            weapon.reloadTime -= weapon.reloadTimeAdd;
            DataManager.SaveData();
        }
    }

    /// <summary>
    /// 解锁武器
    /// </summary>
    /// <param name="weapon"></param>
    public static void UnLock(Weapon weapon) {
        if (PlayerManager.IsMoneySufficient(weapon.unlockPrice)) {
            weapon.isUnlock = true;
            DataManager.SaveData();
        }
    }
}
