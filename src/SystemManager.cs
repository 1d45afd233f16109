using UnityEngine;

public class SystemManager : MonoBehaviour {

    /// <summary>
    /// 改变游戏音效大小
    /// </summary>
    /// <param name="value"></param>
    public static void ChangeSoundValue(float value) {
        // Changes only the save data held in memory; it is written when SaveData is next called.
        DataManager.GetData().soundValue = value;
        //全局音效为滑条值
        AudioListener.volume = value;
    }

    /// <summary>
    /// 改变游戏准星大小
    /// </summary>
    /// <param name="value"></param>
    public static void ChangeCrosshairValue(float value) {
        DataManager.GetData().crosshairValue = value;
    }

    /// <summary>
    /// 获取音效值
    /// </summary>
    /// <returns></returns>
    public static float GetSoundValue() {
        return DataManager.GetData().soundValue;
    }

    /// <summary>
    /// 获取准心值
    /// </summary>
    /// <returns></returns>
    public static float GetCrosshairValue() {
        return DataManager.GetData().crosshairValue;
    }

}
