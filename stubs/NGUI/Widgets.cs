// Stand-in for NGUI: widgets (UILabel, UISprite), UIPanel, UIRoot, UIScrollView, UITable, NGUITools
// and Localization, holding what the scripts set and read.
using UnityEngine;

/// <summary>Base of what has an alpha (widgets and panels).</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	/// <summary>Size of the clipped area, centred on the panel.</summary>
	public float width = 960f, height = 640f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public Transform cachedTransform { get { return transform; } }

	/// <summary>Bottom-left, top-left, top-right, bottom-right, in world space.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector3 c = transform.position;
			float x = width * 0.5f, y = height * 0.5f;
			return new Vector3[] { c + new Vector3(-x, -y, 0f), c + new Vector3(-x, y, 0f), c + new Vector3(x, y, 0f), c + new Vector3(x, -y, 0f) };
		}
	}
}

public class UIRoot : MonoBehaviour
{
	public int maximumHeight = 1536;
	public int minimumHeight = 320;
}

public class UIScrollView : MonoBehaviour
{
	public Vector3 currentMomentum = Vector3.zero;
	UIPanel mPanel;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}
}

/// <summary>Reposition lays out the active children in order, one under another.</summary>
public class UITable : MonoBehaviour
{
	const float CellHeight = 100f;

	public void Reposition()
	{
		float y = 0f;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(0f, y, 0f);
			y -= CellHeight;
		}
	}
}

public static class NGUITools
{
	/// <summary>The component on the object or the nearest of its parents.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go == null ? null : go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}

public static class Localization
{
	public static string language = "English";
}
