/*
 * Handles shop purchases against the saved data. These are fixed bundles charged in coin or money,
 * real-currency packs paid through RaldabexPayObserver with a callback, weapons bought at max
 * level, and direct bullet and rebirth charges. For packs, the chosen ShopProp is stored in
 * curShopProp before paying, and the static result handler reads it back, so the callback credits
 * whichever pack was stored last.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopManager : MonoBehaviour {
    /// <summary>
    /// 商店道具数组
    /// </summary>
    public ShopItem[] shopItems;
    /// <summary>
    /// 货币商店数组
    /// </summary>
    public ShopPropInfo[] shopCurrency;

    /// <summary>
    /// 当前选择的道具
    /// </summary>
    ShopProp curShopProp;

    static ShopManager instance;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// 获取所有商品
    /// </summary>
    /// <returns></returns>
    public static ShopItem[] GetAllShopItem() {
        return instance.shopItems;
    }

    /// <summary>
    ///  获取可购买货币列表
    /// </summary>
    /// <returns></returns>
    public static ShopPropInfo[] GetAllShopCurrency() {
        return instance.shopCurrency;
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    /// <param name="shopIndex">商品索引</param>
    public static void BuyItem(int shopIndex, int coinPrice, int moneyPrice) {
        //判断金币是否不足 // 判断钻石是否充足
        if ((coinPrice > 0 && DataManager.GetData().coin < coinPrice)
            || (moneyPrice > 0 && DataManager.GetData().money < moneyPrice)) {
            //消息提示
            MessageManager.ShowMessage(GameConst.TEXT_INSUFFICIENT[GameConst.LANGUAGE_TYPE]);
            // Both balances are checked before anything changes, so an item priced in coin and
            // money is rejected if either balance falls short.
            return;
        }

        //获取存储数据
        List<Prop> propsTemp = DataManager.GetData().props;
        List<Aid> aidsTemp = DataManager.GetData().aids;
        //获取道具
        Prop propBullet = null;
        Prop propRebirth = null;
        // Scans the save for the Bullet and Rebirth prop records, and the next loop does the same
        // for the Grenade and Missile aid records. If a type appears twice, the later record wins.
        for (int i = 0; i < propsTemp.Count; i++) {
            //子弹道具
            if (propsTemp[i].propType == PropType.Bullet) {
                propBullet = propsTemp[i];
            }
            //花戒道具
            else if (propsTemp[i].propType == PropType.Rebirth) {
                propRebirth = propsTemp[i];
            }
        }
        Aid aidGrenade = null;
        Aid aidMissile = null;
        for (int i = 0; i < aidsTemp.Count; i++) {
            //手雷道具
            if (aidsTemp[i].aidType == AidType.Grenade) {
                aidGrenade = aidsTemp[i];
            }
            //导弹道具
            else if (aidsTemp[i].aidType == AidType.Missile) {
                aidMissile = aidsTemp[i];
            }
        }

        //为角色存储对象属性赋值
        switch (shopIndex) {
            // Index 0 adds 5 and index 1 adds 20 to both the bullet and rebirth counts, index 2
            // adds 20 grenades and index 3 adds 20 missiles. Any other index grants nothing but is
            // still charged below.
            case 0:
                propBullet.count += 5;
                propRebirth.count += 5;
                break;
            case 1:
                propBullet.count += 20;
                propRebirth.count += 20;
                break;
            case 2:     //铆钉手雷   
                aidGrenade.count += 20;
                break;
            case 3:     //管制核弹
                aidMissile.count += 20;
                break;
        }
        //扣除待支付的价格
        DataManager.GetData().money -= moneyPrice;
        // A zero price leaves that balance unchanged, so a coin-only item takes nothing from
        // money.
        DataManager.GetData().coin -= coinPrice;
        //保存存储信息
        DataManager.SaveData();
    }

    /// <summary>
    /// 购买获得金币方法
    /// </summary>
    /// <param name="shopProp">商品</param>
    public static void BuyShopCurrency(ShopProp shopProp) {
        // Stored on the instance so the static result callback knows which pack's coin and money
        // to credit.
        instance.curShopProp = shopProp;

        //支付回调处理
        RaldabexPayObserver.instance.Pay(shopProp.propIndex,
            new RaldabexPayObserver.PayResult(BuyShopCurrencyReturn));
    }

    /// <summary>
    /// 获取游戏货币回调
    /// </summary>
    /// <param name="payCode">支付码</param>
    /// <param name="isSuccess">支付是否成功</param>
    static void BuyShopCurrencyReturn(int payCode, bool isSuccess) {
        // On success, both the pack's coinCount and moneyCount are added, so a pack can grant
        // either currency or both.
        if (isSuccess) {
            //增加金币
            DataManager.GetData().coin += instance.curShopProp.coinCount;
            DataManager.GetData().money += instance.curShopProp.moneyCount;

            //保存数据
            DataManager.SaveData();

            //消息提示
            MessageManager.ShowMessage(
                GameConst.TEXT_PAY_SUCCESS[GameConst.LANGUAGE_TYPE]);
        }
        else {
            //消息提示
            MessageManager.ShowMessage(
                GameConst.TEXT_PAY_FAIL[GameConst.LANGUAGE_TYPE]);
        }
    }

    /// <summary>
    /// 购买武器方法
    /// </summary>
    /// <param name="weapon">武器</param>
    public static void BuyWeapon(Weapon weapon) {
        // Checks money directly instead of going through PlayerManager, and deducts only after the
        // weapon record has been raised.
        if (DataManager.GetData().money < weapon.buyMaxPrice) {
            MessageManager.ShowMessage(
                GameConst.TEXT_INSUFFICIENT[GameConst.LANGUAGE_TYPE]);
            return;
        }

        //存储武器信息更改
        List<Weapon> wTemp = DataManager.GetData().weapons;
        for (int i = 0; i < wTemp.Count; i++) {
            if (wTemp[i] == weapon) {
                wTemp[i].isUnlock = true;
                wTemp[i].level = GameConst.WEAPON_MAX_LEVEL;
                // Damage rises by damageAdd times the max level from its current value. For
                // example, damage 10, damageAdd 2 and max level 5 give 20; ShopWeaponItem uses the
                // same formula for its preview.
                wTemp[i].damage = wTemp[i].damage + wTemp[i].damageAdd * GameConst.WEAPON_MAX_LEVEL;
                break;
            }
        }
        DataManager.GetData().money -= weapon.buyMaxPrice;
        DataManager.SaveData();
    }

    /// <summary>
    /// 购买子弹
    /// </summary>
    public static void BuyBullet() {
        // Deducts GameConst.BUY_BULLET_PRICE coin and saves; no prop count changes in this method.
        DataManager.GetData().coin -= GameConst.BUY_BULLET_PRICE;
        DataManager.SaveData();
    }

    /// <summary>
    /// 购买花戒
    /// </summary>
    public static void BuyRebirth() {
        DataManager.GetData().money -= GameConst.BUY_REBIRTH_PRICE;
        DataManager.SaveData();
    }
}
