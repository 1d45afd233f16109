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

	/// <summary>
	/// A slider whose change runs target.method, with a child label for its value.
	/// </summary>
	public static UISlider Slider(Transform parent, string name, MonoBehaviour target, string method, out UILabel label)
	{
		UISlider slider = Slider(parent, name);
		slider.onChange.Add(new EventDelegate(target, method));
		label = Label(slider.transform, "Value");
		return slider;
	}

	/// <summary>
	/// A placeholder text in the chosen language.
	/// </summary>
	public static string T(string zh, string en)
	{
		return GameConst.LANGUAGE_TYPE == GameConst.LANGUAGE_CH ? zh : en;
	}

	public static GameObject Prefab(GameObject go)
	{
		return Engine.MakePrefab(go);
	}

	public static AudioClip Clip(string name, float length = 0.5f)
	{
		return new AudioClip(name, length);
	}

	public static Texture2D Texture(string name)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}
}
