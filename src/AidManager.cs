/*
 * Keeps the scene's aid prefabs behind a static singleton and applies aid actions to the saved Aid
 * records. Using an aid spends one count and spawns its prefab. Buying one charges money and adds
 * one. Equipping flags the passed record as in use and clears the flag on every other record in
 * the save. Each change that alters saved data ends with DataManager.SaveData, and Awake must have
 * run before any static call because each one reads instance.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 辅助道具管理器
/// </summary>
public class AidManager : MonoBehaviour {
    /// <summary>
    /// 辅助道具数组
    /// </summary>
    public AidInfo[] aids;
    
    //静态实例
    static AidManager instance;
    void Awake() {
        instance = this;
    }

    /// <summary>
    /// 获取所有的辅助道具
    /// </summary>
    /// <returns></returns>
    public static AidInfo[] GetAllAid() {
        return instance.aids;
    }

    /// <summary>
    /// 使用辅助道具
    /// </summary>
    public static void UseAid(Aid aid, Transform parent, AidHandler.OnFinish of) {
        if (aid.count > 0) {
            aid.count--;
            // The prefab is picked by casting aidType to an index, so the aids array must be
            // ordered to match the AidType enum values.
            GameObject goTemp = CreateObj.Create(instance.aids[(int)aid.aidType].gameObject, parent);
            AidHandler hTemp = goTemp.GetComponent<AidHandler>();
            hTemp.Init(of);
            //保存数据
            DataManager.SaveData();
        }
    }

    /// <summary>
    /// 购买辅助道具
    /// </summary>
    /// <param name="aid"></param>
    public static void BuyAid(Aid aid) {
        if (PlayerManager.IsMoneySufficient(aid.price)) {
            aid.count++;
            DataManager.SaveData();
        }
    }

    /// <summary>
    /// 选择辅助道具
    /// </summary>
    /// <param name="aid"></param>
    public static void EquipAid(Aid aid) {
        //获取当前存档中已有的辅助道具
        List<Aid> aidTemp = DataManager.GetData().aids;
        for (int i = 0; i < aidTemp.Count; i++) {
            if (aidTemp[i] == aid) {
                aidTemp[i].isUse = true;
            }
            else {
                aidTemp[i].isUse = false;
            }
        }
        DataManager.SaveData();
    }
}
