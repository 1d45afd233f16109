using UnityEngine;

/// <summary>
/// 消息管理器
/// </summary>
public class MessageManager : MonoBehaviour {
    /// <summary>
    /// 消息询问框预制体
    /// </summary>
    public AskItem askItemPrefab;
    /// <summary>
    /// 消息消息框预制体
    /// </summary>
    public MessageItem messageItem;
    /// <summary>
    /// 消息框的父节点
    /// </summary>
    public Transform tfParent;

    /// <summary>
    /// 单例
    /// </summary>
    static MessageManager instance;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// 显示消息询问框
    /// </summary>
    /// <param name="text">消息</param>
    /// <param name="ocf">确认按钮的回调方法</param>
    /// <param name="occ">取消回调的回调方法</param>
    public static void ShowAsk(string text, AskItem.OnConfirm ocf, AskItem.OnCancel occ) {
        //创建之前清空tfParent下面的未销毁的对象
        CreateObj.Clear(instance.tfParent);
        //创建消息询问框
        GameObject goTemp = CreateObj.Create(instance.askItemPrefab.gameObject, instance.tfParent);
        // Clearing tfParent first keeps at most one dialog open. It also removes any messages
        // still showing under the same parent.
        AskItem aiTemp = goTemp.GetComponent<AskItem>();
        aiTemp.Init(text, ocf, occ);
    }

    /// <summary>
    /// 显示消息框
    /// </summary>
    /// <param name="message">消息</param>
    public static void ShowMessage(string message) {
        // Messages are not cleared, so they can stack; each one destroys itself after it fades.
        GameObject goTemp = CreateObj.Create(instance.messageItem.gameObject, instance.tfParent);
        MessageItem miTemp = goTemp.GetComponent<MessageItem>();
        miTemp.Init(message);
    }


}
