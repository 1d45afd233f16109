/*
 * Shows a short toast. Init sets the text, then the object scales from half to full size over half
 * a second, fades to transparent, and destroys itself when the fade ends.
 */
using UnityEngine;

public class MessageItem : MonoBehaviour {
    public UILabel labelMessage;

    public void Init(string message) {
        if (labelMessage != null) {
            labelMessage.text = message;
        }

        TweenScaleStart();
    }

    private void TweenScaleStart() {
        TweenScale tsScale = gameObject.AddComponent<TweenScale>();
        //设置时间
        tsScale.duration = 0.5f;
        //设置起始大小
        tsScale.from = Vector3.one * 0.5f;
        //设置最终大小
        tsScale.to = Vector3.one;
        //设置TweenScale完成后回调
        tsScale.AddOnFinished(TweenScaleFinish);
    }

    private void TweenScaleFinish() {
        TweenAlphaStart();
    }

    private void TweenAlphaStart() {
        // The fade keeps the tween's default duration, because only from, to and the finish
        // callback are set here.
        TweenAlpha taAlpha = gameObject.AddComponent<TweenAlpha>();
        //设置初始透明度
        taAlpha.from = 1;
        //设置最终透明度
        taAlpha.to = 0;
        //设置Alpha渐变完成后回调
        taAlpha.AddOnFinished(TweenAlphaFinish);
    }

    /// <summary>
    /// 销毁对象
    /// </summary>
    private void TweenAlphaFinish() {
        Destroy(gameObject);
    }
}
