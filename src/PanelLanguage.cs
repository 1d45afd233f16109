using UnityEngine;

public class PanelLanguage : MonoBehaviour
{
	/// <summary>
	/// A stored language skips this screen and goes straight into the game. An unknown or empty
	/// value keeps the screen open.
	/// </summary>
	private void Awake()
	{
		string language = PlayerPrefs.GetString("selectLanguage", string.Empty);
		if (language.Equals(GameConst.LANGUAGE[0]))
		{
			OnSelectChinese();
		}
		else if (language.Equals(GameConst.LANGUAGE[1]))
		{
			OnSelectEnglish();
		}
	}

	public void OnSelectChinese()
	{
		GameConst.LANGUAGE_TYPE = 0;
		EnterGame();
	}

	public void OnSelectEnglish()
	{
		GameConst.LANGUAGE_TYPE = 1;
		EnterGame();
	}

	private void EnterGame()
	{
		// The choice is stored after the load is requested. LoadLevel completes at the end of the
		// frame, so the write still runs.
		Localization.language = GameConst.LANGUAGE[GameConst.LANGUAGE_TYPE];
		Application.LoadLevel(1);
		PlayerPrefs.SetString("selectLanguage", GameConst.LANGUAGE[GameConst.LANGUAGE_TYPE]);
	}
}
