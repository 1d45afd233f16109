using UnityEngine;

/// <summary>
/// Boss 管理器
/// </summary>
public class BossManager : MonoBehaviour {
    /// <summary>
    /// Boss 出场动画
    /// </summary>
    public BossShow[] BossShow;

    static BossManager instance;

    void Awake () {
        instance = this;
	}

    /// <summary>
    /// 创建 Boss 出场动画
    /// </summary>
    /// <returns></returns>
    public static void CreateBossShow(Transform parent, BossShow.OnFinish of) {
        // One BossShow entry per level category, in the order of curLevelData.levelIndex.
        GameObject goTemp = CreateObj.Create(instance.BossShow[GameConst.curLevelData.levelIndex].gameObject, parent);
        BossShow bsTemp = goTemp.GetComponent<BossShow>();
        bsTemp.Init(of);
    }
}
