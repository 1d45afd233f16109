using UnityEngine;

/// <summary>
/// 按钮管理器
/// </summary>
public class ButtonManager : MonoBehaviour {

    #region Panel 按钮事件
    //玩家界面 - 按钮事件
    public void OnButtonPlayer() {
        //显示玩家界面
        PanelManager.ShowPanel(PanelType.PanelPlayer);
    }

    //关卡界面 - 按钮事件
    public void OnButtonLevel() {
        //显示关卡界面
        PanelManager.ShowPanel(PanelType.PanelLevel);
    }

    //商店界面 - 按钮事件
    public void OnButtonShop() {
        //显示商店界面
        PanelManager.ShowPanel(PanelType.PanelShop);
    }

    //系统界面 - 按钮事件
    public void OnButtonSystem() {
        //显示系统界面
        PanelManager.ShowPanel(PanelType.PanelSystem);
    }

    //返回主界面
    public void OnButtonBack() {
        // Resets the current panel first; ShowPanel then resets it again before switching.
        PanelManager.HidePanel();
        //显示玩家界面
        PanelManager.ShowPanel(PanelType.PanelPlayer);
    }
    #endregion

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void OnButtonExit() {
        // The cancel callback is null, so declining only closes the dialog.
        MessageManager.ShowAsk(
            GameConst.TEXT_MAIN_EXIT[GameConst.LANGUAGE_TYPE],
            ExitGame,
            null
            );
    }

    /// <summary>
    /// 退出游戏的回调
    /// </summary>
    void ExitGame() {
        // Has no effect when running inside the Unity Editor.
        Application.Quit();
    }
}
