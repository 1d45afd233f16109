using UnityEngine;

/// <summary>
/// The scene registry of the build: index order as in GameConst (0 Language, 1 Init, 2 Main, 3-6 the areas),
/// then the scenes of the older menus.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Language", MenuScenes.Language);
		Engine.AddScene("Init", MenuScenes.Init);
		Engine.AddScene("Main", MenuScenes.Main);
		Engine.AddScene("Snowfield", () => FightScenes.Area(0));
		Engine.AddScene("Desert", () => FightScenes.Area(1));
		Engine.AddScene("Volcano", () => FightScenes.Area(2));
		Engine.AddScene("Arena", () => FightScenes.Area(3));
		Engine.AddScene("Mainmenu", OldScenes.Mainmenu);
		Engine.AddScene("Demo", OldScenes.Demo);
		Engine.AddScene("FinalScore", OldScenes.FinalScore);
	}
}
