using UnityEngine;

/// <summary>
/// 缩放,用於容器內部，依據子物體與面板中心的距離進行縮放
/// </summary>
public class UIZoomOnCenter : MonoBehaviour
{
    UIScrollView mDrag;
    /// <summary>
    /// 縮放倍數的最大值。
    /// </summary>
    public float zoomMax = 1;

    /// <summary>
    /// 縮放倍數的最小值。
    /// </summary>
    public float zoomMin = 0.7f;
    void Update()
    {
        ReZoom();
    }
    /// <summary>
    /// Runs every frame and zeroes the scroll momentum, so the list never coasts after a drag.
    /// </summary>
    public void ReZoom()
    {

        if (mDrag == null)
        {
            // First we find a center object
            mDrag = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mDrag == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                // Switches itself off when no parent scroll view exists, so the warning is logged
                // once.
                enabled = false;
                return;
            }
        }

        if (mDrag.panel == null)
        {
            return;
        }
        // Calculate the panel's center in world coordinates
        Vector3[] corners = mDrag.panel.worldCorners;
        // Corners 0 and 2 are opposite, so their midpoint is the panel centre.
        Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;

        // Stop scroll
        mDrag.currentMomentum = Vector3.zero;

        Transform thisTrans = transform;
        Transform panelTrans = mDrag.panel.cachedTransform;

        // Calculate the point in the panel's local space (so it's relative to the panel's programmed center)
        Vector3 panelPos = panelTrans.InverseTransformPoint(panelCenter);

        //重置计算大小的比例
        float maxwidth = 580;

        for (int i = 0, n = thisTrans.childCount; i < n; i++)
        {
            Transform t = thisTrans.GetChild(i);
            Vector3 ribPos = panelTrans.InverseTransformPoint(t.position);
            float imagecenter = Mathf.Abs(ribPos.x - panelPos.x);
            // Only horizontal distance counts. Anything beyond 580 units gets zoomMin.
            if (imagecenter > maxwidth)
            {
                t.localScale = new Vector3(zoomMin, zoomMin, 1);
                continue;
            }
            // Linear between the limits. With 1 and 0.7, a distance of 290 gives 1 - 0.3 * 0.5 =
            // 0.85. z stays 1.
            float scale = zoomMax + (zoomMin - zoomMax) * imagecenter / maxwidth;
            t.localScale = new Vector3(scale, scale, 1);
        }

    }
}
