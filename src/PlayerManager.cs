/*
 * Checks whether the saved coin or money balance covers a price and deducts it immediately when it
 * does; otherwise it shows the localized insufficient-funds message. A true result means the
 * charge has already been taken. The save is not written here, so each caller persists it.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {
    /// <summary>
    /// 判断金币是否充足
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    public static bool IsCoinSufficient(int price) {
        if (DataManager.GetData().coin >= price) {
            DataManager.GetData().coin -= price;
            return true;
        }
        else {
            MessageManager.ShowMessage(GameConst.TEXT_INSUFFICIENT[GameConst.LANGUAGE_TYPE]);
            return false;
        }
    }

    /// <summary>
    /// 判断钱是否充足
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    public static bool IsMoneySufficient(int price) {
        if (DataManager.GetData().money >= price) {
            DataManager.GetData().money -= price;
            return true;
        }
        else {
            MessageManager.ShowMessage(GameConst.TEXT_INSUFFICIENT[GameConst.LANGUAGE_TYPE]);
            return false;
        }
    }
}
