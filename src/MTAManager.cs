/*
 * Keeps this object across scene loads and starts the MTA statistics service with debug output off
 * and an install channel set.
 */
using UnityEngine;

public class MTAManager : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);

        //关闭调试模式
        MtaService.SetDebugEnable(false);

        //设置应用来源
        MtaService.SetInstallChannel("MM");

        string iosAppKey = "YOUR_MTA_APP_KEY";     //此处输入应用在iOS版MTA平台上创建APP的AppKey
        MtaService.StartStatServiceWithAppKey(iosAppKey);
    }
}
