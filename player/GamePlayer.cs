using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Stands in for the Unity player: loads the scenes the build registers, turns typed commands into input
/// and frames, and prints what the screen shows.
/// </summary>
public class GamePlayer
{
	const float CommandTime = 0.1f;

	string shownScene;

	public GamePlayer(string dataDir = null)
	{
		Engine.DataPath = dataDir;
		Scenes.Register();
		Engine.Reset();
	}

	public bool Quit
	{
		get { return Engine.Quit; }
	}

	public string Start(string scene)
	{
		Engine.LoadScene(scene);
		return RunFrames(CommandTime);
	}

	/// <summary>
	/// Runs one typed command and returns the screen printed after it.
	/// </summary>
	public string Do(string command)
	{
		string line = command.Trim();
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		switch (verb)
		{
		case "click":
			Engine.Click(Need(arg));
			break;
		case "press":
			Engine.Press(Need(arg), true);
			break;
		case "release":
			Engine.Press(Need(arg), false);
			break;
		case "slide":
			int cut = arg.LastIndexOf(' ');
			UISlider slider = cut < 0 ? null : Need(arg.Substring(0, cut)).GetComponent<UISlider>();
			if (slider == null)
			{
				throw new ArgumentException("no slider: " + arg);
			}
			slider.value = Number(arg.Substring(cut + 1));
			break;
		case "key":
			Engine.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			break;
		case "gui":
			Engine.GuiClick(arg);
			break;
		case "wait":
			Engine.Run(Number(arg));
			return Screen();
		case "load":
			Engine.LoadScene(arg);
			break;
		case "":
			return string.Empty;
		default:
			throw new ArgumentException("unknown command: " + verb);
		}
		return RunFrames(CommandTime);
	}

	/// <summary>
	/// Runs the command's frames; a load still pending then shows its screen (the loading bar) and runs on,
	/// and a scene that loaded gets the command's time too.
	/// </summary>
	string RunFrames(float seconds)
	{
		int loads = Engine.Loads;
		Engine.Run(seconds);
		if (!Engine.Loading && Engine.Loads == loads)
		{
			return Screen();
		}
		string loading = Engine.Loading ? Screen() : string.Empty;
		for (int i = 0; i < 200 && Engine.Loading && !Engine.Quit; i++)
		{
			Engine.Frame();
		}
		Engine.Run(seconds);
		return loading + Screen();
	}

	static float Number(string text)
	{
		float value;
		if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			throw new ArgumentException("not a number: " + text);
		}
		return value;
	}

	static GameObject Need(string name)
	{
		GameObject go = Find(name);
		if (go == null)
		{
			throw new ArgumentException("nothing on screen is called " + name);
		}
		return go;
	}

	/// <summary>
	/// A path suffix of names, as printed; NAME#N picks the N-th match in print order.
	/// </summary>
	public static GameObject Find(string name)
	{
		int n = 1;
		int hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
		{
			name = name.Substring(0, hash);
		}
		string suffix = "/" + name;
		foreach (KeyValuePair<string, GameObject> item in Active())
		{
			if (("/" + item.Key).EndsWith(suffix) && --n == 0)
			{
				return item.Value;
			}
		}
		return null;
	}

	static List<KeyValuePair<string, GameObject>> Active()
	{
		List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
		foreach (GameObject root in Engine.Roots())
		{
			Walk(root.transform, string.Empty, list);
		}
		return list;
	}

	static void Walk(Transform tf, string path, List<KeyValuePair<string, GameObject>> list)
	{
		if (tf == null || !tf.gameObject.activeSelf)
		{
			return;
		}
		string name = tf.name.EndsWith("(Clone)") ? tf.name.Substring(0, tf.name.Length - 7) : tf.name;
		path = path.Length == 0 ? name : path + "/" + name;
		list.Add(new KeyValuePair<string, GameObject>(path, tf.gameObject));
		foreach (Transform child in tf)
		{
			Walk(child, path, list);
		}
	}

	/// <summary>
	/// The scene's name when it changed, every active widget with what it shows, the IMGUI lines and the log.
	/// </summary>
	public string Screen()
	{
		StringBuilder sb = new StringBuilder();
		if (shownScene != Engine.CurrentScene)
		{
			shownScene = Engine.CurrentScene;
			sb.AppendLine("== scene " + shownScene + " ==");
		}
		foreach (KeyValuePair<string, GameObject> item in Active())
		{
			GameObject go = item.Value;
			UILabel label = go.GetComponent<UILabel>();
			if (label != null)
			{
				sb.AppendLine(item.Key + ": \"" + label.text + "\"");
			}
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
			{
				sb.AppendLine(item.Key + ": sprite " + sprite.spriteName);
			}
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null)
			{
				sb.AppendLine(item.Key + ": slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			}
			UIToggle toggle = go.GetComponent<UIToggle>();
			if (toggle != null)
			{
				sb.AppendLine(item.Key + ": toggle " + (toggle.value ? "on" : "off"));
			}
			if (go.GetComponent<UIButton>() != null || go.GetComponent<UIEventTrigger>() != null)
			{
				sb.AppendLine(item.Key + ": [button]");
			}
		}
		foreach (string line in Engine.GuiLines)
		{
			sb.AppendLine(line);
		}
		foreach (string line in Engine.TakeLog())
		{
			sb.AppendLine("log: " + line);
		}
		return sb.ToString();
	}
}
