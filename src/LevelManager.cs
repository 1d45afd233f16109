/*
 * Holds level definitions, grants level rewards, loads scenes asynchronously and unlocks the next
 * level in the save. ChangeLevel starts a coroutine that stores the AsyncOperation in
 * asyncOperation. Update then forwards the operation's progress to PanelManager.ShowLoading on
 * every frame until the load reports done.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
    /// <summary>
    /// 关卡数组
    /// </summary>
    public LevelInfo[] levels;

    static LevelManager instance;
    AsyncOperation asyncOperation;

    void Awake() {
        instance = this;
    }

    void Update() {
        if (asyncOperation != null && !asyncOperation.isDone) {
            StartLoad();
        }
    }


    public static LevelInfo[] GetAllLevel() {
        return instance.levels;
    }

    /// <summary>
    /// 获取关卡奖励
    /// </summary>
    public static void SetReward() {
        DataManager.GetData().coin += GameConst.curLevelData.coin;
        DataManager.GetData().money += GameConst.curLevelData.money;
        DataManager.SaveData();
    }

    #region 场景加载相关
    /// <summary>
    /// 开始游戏
    /// </summary>
    /// <param name="levelIndex"></param>
    public static void StartFight(int levelIndex) {
        // Fight scenes start at build index GameConst.SCENE_LEVEL0_SNOWFIELD, so level 2 loads the
        // scene two indices after it.
        ChangeLevel(levelIndex + GameConst.SCENE_LEVEL0_SNOWFIELD);
    }

    /// <summary>
    /// 场景切换
    /// </summary>
    /// <param name="index"></param>
    public static void ChangeLevel(int index) {
        instance.StartCoroutine(instance.IChangeLevel(index));
    }

    IEnumerator IChangeLevel(int index) {
        asyncOperation = Application.LoadLevelAsync(index);
        yield return asyncOperation;
    }

    void StartLoad() {
        PanelManager.ShowLoading(asyncOperation.progress);
    }
    #endregion

    /// <summary>
    /// Treats dimension 1 of GameConst.LEVELDATA_INFO as the number of groups and dimension 2 as
    /// the levels per group. Finishing the last level of the last group unlocks nothing, but the
    /// save is still written.
    /// </summary>
    public static void OpenNextLevel(LevelData curLevelData) {
        //如果是一类关卡的最后一关
        if (curLevelData.levelNum == GameConst.LEVELDATA_INFO.GetLength(2) - 1) {
            //如果不是最后一类关卡的最后一关, 则开启下一类关卡的第一关
            if (curLevelData.levelIndex != GameConst.LEVELDATA_INFO.GetLength(1) - 1) {
                DataManager.GetData().levels[curLevelData.levelIndex + 1].isUnlock = true;
                DataManager.GetData().levels[curLevelData.levelIndex + 1].levelDatas[0].isUnlock = true;
            }
        }
        else {
            DataManager.GetData().levels[curLevelData.levelIndex].levelDatas[curLevelData.levelNum + 1].isUnlock = true;
        }
        DataManager.SaveData();
    }
}
