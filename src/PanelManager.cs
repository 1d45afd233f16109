/*
 * Drives the main menu. Awake applies the saved volume, shows the gift popup when a later calendar
 * day has begun, shows the common frame and the player panel, and jumps to the level panel when
 * returning from a game. ShowPanel resets the panel recorded in curPanelType before initializing
 * the new one.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour {
    static PanelManager instance;

    public GameObject giftMenu;
    /// <summary>
    /// 主界面公共部分
    /// </summary>
    public GameObject goBasic;
    public GameObject buttonBack;
    /// <summary>
    /// 加载界面预制对象
    /// </summary>
    public PanelLoad panelLoad;
    /// <summary>
    /// 不同功能界面数组
    /// </summary>
    public PanelBasic[] Panels;

    /// <summary>
    /// 当前面板类型
    /// </summary>
    PanelType curPanelType;

    public static bool isGameBack;
    void Awake() {
        instance = this;

        //从存档中获取声音值,并赋值
        SystemManager.ChangeSoundValue(DataManager.GetData().soundValue);

        if (CheckTime()) {
            this.giftMenu.SetActive(true);
        }


        //公共界面显示
        instance.goBasic.SetActive(true);
        //显示第一个界面
        ShowPanel(PanelType.PanelPlayer);

        if (GameConst.isGameBack) {
            GameConst.isGameBack = false;
            PanelManager.ShowPanel(PanelType.PanelLevel);
        }
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="pt"></param>
    public static void ShowPanel(PanelType pt) {
        // On the first call, curPanelType still holds the enum's zero value, so panel 0 is reset
        // even though no panel has been shown yet.
        instance.Panels[(int)instance.curPanelType].Reset();

        // The back button is hidden only on the player panel, which OnButtonBack returns to.
        instance.buttonBack.SetActive(pt != PanelType.PanelPlayer);

        instance.curPanelType = pt;
        instance.Panels[(int)pt].Init();
    }

    /// <summary>
    /// 隐藏当前界面
    /// </summary>
    public static void HidePanel() {
        instance.Panels[(int)instance.curPanelType].Reset();
    }

    /// <summary>
    /// 显示载入界面
    /// </summary>
    /// <param name="value">当前值</param>
    public static void ShowLoading(float value) {
        if (instance.panelLoad != null) {
            //如果载入界面没有显示,则显示
            if (!instance.panelLoad.gameObject.activeSelf) {
                instance.panelLoad.gameObject.SetActive(true);
            }
            instance.panelLoad.SetSliderValue(value);
        }
    }

    bool CheckTime() {
        int yeartime = System.DateTime.Now.Year;
        int monthtime = System.DateTime.Now.Month;
        int daytime = System.DateTime.Now.Day;
        int ryeartime = DataManager.GetData().TimeYear;
        int rmonthtime = DataManager.GetData().TimeMonth;
        int rdaytime = DataManager.GetData().TimeDay;
        // Each date is packed as year*10000 + month*100 + day, so one integer comparison orders
        // dates by calendar. This works because month and day each fit in two digits.
        if (yeartime * 10000 + monthtime * 100 + daytime > ryeartime * 10000 + rmonthtime * 100 + rdaytime) {
            DataManager.GetData().TimeYear = yeartime;
            DataManager.GetData().TimeMonth = monthtime;
            DataManager.GetData().TimeDay = daytime;

            // Daily gift: Blood records gain 3 and Rebirth records gain 1, while other prop types
            // are left unchanged.
            for (int i = 0; i < DataManager.GetData().props.Count; i++) {
                switch (DataManager.GetData().props[i].propType) {
                    case PropType.Blood:
                        DataManager.GetData().props[i].count += 3;
                        break;
                    case PropType.Rebirth:
                        DataManager.GetData().props[i].count += 1;
                        break;
                }
            }
            DataManager.SaveData();
            return true;
        }
        else {
            return false;
        }
    }

    /// <summary>
    /// 领取礼品的按钮事件
    /// </summary>
    public void OnButtonGift() {
        this.giftMenu.SetActive(false);
    }
}
