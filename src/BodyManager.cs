/*
 * Looks up saved body-part records by type and raises their level and value when the player pays a
 * coin price taken from GameConst tables, saving after a successful upgrade.
 */
using UnityEngine;
using System.Collections.Generic;

public class BodyManager : MonoBehaviour {

    /// <summary>
    /// 根据身体部件类型，获取身体部件
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static Body GetBody(BodyType type) {
        List<Body> listBody = DataManager.GetData().bodys;
        for (int i = 0; i < listBody.Count; i++) {
            if (listBody[i].bodyType == type) {
                return listBody[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 身体部件升级
    /// </summary>
    /// <param name="body"></param>
    public static void Upgrade(Body body) {
        // The current level doubles as an index into the price table, so upgrades stop once level
        // reaches the table length; for example, a 5-entry table allows upgrades from levels 0
        // through 4.
        if (body.level < GameConst.BODY_UPGRADE_PRICE.Length) {
            int price = GameConst.BODY_UPGRADE_PRICE[body.level];
            if (PlayerManager.IsCoinSufficient(price)) {
                body.level ++;
                switch (body.bodyType) {
                    case BodyType.HP:
                        body.value += GameConst.HP_UPGRADE_VALUE[body.level];
                        break;
                    case BodyType.AmmoCount:
                        body.value += GameConst.AMMOCOUNT_UPGRADE_VALUE;
                        break;
                }
                //保存数据
                DataManager.SaveData();
            }
        }
    }
}
