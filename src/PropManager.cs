/*
 * Holds the prop definitions and acts on the saved Prop records. GetProp returns the first record
 * of a type. UseProp spends one count to heal or restart through GameManager, and BuyProp charges
 * the coin price and adds one. Each successful change is saved right away.
 */
using UnityEngine;
using System.Collections.Generic;

public class PropManager : MonoBehaviour {
    public PropInfo[] props;

    static PropManager instance;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// 获取所有的道具
    /// </summary>
    /// <returns></returns>
    public static PropInfo[] GetAllProp() {
        return instance.props;
    }

    /// <summary>
    /// 获取对应类型的道具
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static Prop GetProp(PropType type) {
        List<Prop> propTemp = DataManager.GetData().props;
        for (int i = 0; i < propTemp.Count; i++) {
            if (propTemp[i].propType == type) {
                return propTemp[i];
            }
        }
        return null;
    }

    public static void UseProp(Prop prop) {
        // At zero count nothing happens, so both the effect and the save are skipped. Types not in
        // the switch, such as Bullet, only lose one count.
        if (prop.count > 0) {
            prop.count--;
            switch (prop.propType) {
                case PropType.Blood:
                    GameManager.AddHP();
                    break;
                case PropType.Rebirth:
                    GameManager.GameReset();
                    break;
            }
            DataManager.SaveData();
        }
    }

    public static void BuyProp(Prop prop) {
        if (PlayerManager.IsCoinSufficient(prop.price)) {
            prop.count++;
            DataManager.SaveData();
        }
    }
}
