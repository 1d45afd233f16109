using UnityEngine;

/// <summary>
/// What a scene file would hold, made in code: objects, widgets wired to their handlers, and blank
/// placeholders for art and sound.
/// </summary>
public static class Kit
{
	public static GameObject Obj(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	public static GameObject Obj(string name, GameObject parent)
	{
		return Obj(name, parent == null ? null : parent.transform);
	}

	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	public static UILabel Label(Transform parent, string name, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(Transform parent, string name, string spriteName = "")
	{
		UISprite sprite = Add<UISprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// A price: its label and its coin or money icon on one object.
	/// </summary>
	public static PriceItem Price(Transform parent, string name)
	{
		UILabel label = Label(parent, name);
		PriceItem price = label.gameObject.AddComponent<PriceItem>();
		price.labelPrice = label;
		price.spriteIcon = label.gameObject.AddComponent<UISprite>();
		return price;
	}

	/// <summary>
	/// A button named after its handler less "OnButton" or "On" (OnButtonStart -> Start).
	/// </summary>
	public static UIButton Button(Transform parent, MonoBehaviour target, string method, string name = null)
	{
		if (name == null)
		{
			name = method.StartsWith("OnButton") ? method.Substring(8) : method.StartsWith("On") ? method.Substring(2) : method;
		}
		UIButton button = Add<UIButton>(name, parent);
		button.onClick.Add(new EventDelegate(target, method));
		return button;
	}

	public static UISlider Slider(Transform parent, string name, float value = 0)
	{
		UISlider slider = Add<UISlider>(name, parent);
		slider.value = value;
		return slider;
	}

	public static GameObject Prefab(GameObject go)
	{
		return Engine.MakePrefab(go);
	}

	public static AudioClip Clip(string name, float length = 0.5f)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	public static Texture2D Texture(string name)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}

	public static AnimationClip AnimClip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}
}
