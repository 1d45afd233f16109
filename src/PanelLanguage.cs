/*
 * Picks the UI language and loads the init scene. Awake reuses a choice stored in PlayerPrefs, and
 * otherwise the language buttons set it.
 */
using UnityEngine;

public class PanelLanguage : MonoBehaviour
{
	private void Awake()
	{
		// An empty or unknown stored value matches neither language, so the scene waits for a
		// button press.
		string language = PlayerPrefs.GetString("selectLanguage", string.Empty);
		if (language.Equals(GameConst.LANGUAGE[GameConst.LANGUAGE_CH]))
		{
			OnSelectChinese();
		}
		else if (language.Equals(GameConst.LANGUAGE[GameConst.LANGUAGE_EN]))
		{
			OnSelectEnglish();
		}
	}

	public void OnSelectChinese()
	{
		GameConst.LANGUAGE_TYPE = GameConst.LANGUAGE_CH;
		EnterGame();
	}

	public void OnSelectEnglish()
	{
		GameConst.LANGUAGE_TYPE = GameConst.LANGUAGE_EN;
		EnterGame();
	}

	private void EnterGame()
	{
		Localization.language = GameConst.LANGUAGE[GameConst.LANGUAGE_TYPE];
		Application.LoadLevel(GameConst.SCENE_INIT);
		PlayerPrefs.SetString("selectLanguage", GameConst.LANGUAGE[GameConst.LANGUAGE_TYPE]);
	}
}
