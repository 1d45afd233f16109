using UnityEngine;

/// <summary>
/// The older IMGUI menus and the wave-mode demo: "Mainmenu", "Demo", "FinalScore".
/// </summary>
public static class OldScenes
{
	static GUISkin Skin()
	{
		GUISkin skin = ScriptableObject.CreateInstance<GUISkin>();
		skin.name = "MenuSkin";
		return skin;
	}

	/// <summary>The camera and the fading background both menus stand on.</summary>
	static void Backdrop()
	{
		GameObject cam = Kit.Obj("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Kit.Add<Fadein>("Fadein", null).bg = Kit.Texture("background");
	}

	public static void Mainmenu()
	{
		Backdrop();
		MenuUI menu = Kit.Add<MenuUI>("MenuUI", null);
		menu.skin = Skin();
		menu.logoGame = Kit.Texture("logo");
		menu.menuSound = Kit.Clip("menu");
	}

	public static void FinalScore()
	{
		Backdrop();
		FinalScoreMenu menu = Kit.Add<FinalScoreMenu>("FinalScoreMenu", null);
		menu.skin = Skin();
		menu.logoGame = Kit.Texture("logo");
		menu.menuSound = Kit.Clip("menu");
	}

	/// <summary>
	/// Area 1, mission 1 in wave mode.
	/// </summary>
	public static void Demo()
	{
		if (MenuScenes.InitFirst())
		{
			return;
		}
		GameConst.isEndlessGame = false;
		GameConst.curLevel = DataManager.GetData().levels[0];
		GameConst.curLevelData = GameConst.curLevel.levelDatas[0];
		GameConst.LevelNum = GameConst.curLevelData.levelNum;
		FightScenes.Area(0);

		GameManager gm = Object.FindObjectOfType(typeof(GameManager)) as GameManager;
		SpawnManager sm = gm.spawnManager[GameConst.LevelNum];
		WaveManager waves = Kit.Add<WaveManager>("WaveManager", null);
		GameObject flash = FightPrefabs.Effect("SpawnEffect");
		waves.SpawnerList = new GameObject[sm.SpawnList.Length];
		for (int i = 0; i < sm.SpawnList.Length; i++)
		{
			waves.SpawnerList[i] = sm.SpawnList[i].gameObject;
			sm.SpawnList[i].ParticleSpawn = flash;
			// The enemies of the waves growl when they come (this scene's own copy of the prefab).
			GameObject enemy = sm.SpawnList[i].ObjectSpawn;
			if (enemy.GetComponent<ThreedSound>() == null)
			{
				enemy.AddComponent<AudioSource>().playOnAwake = false;
				enemy.AddComponent<ThreedSound>().sounds = new AudioClip[] { Kit.Clip("growl0"), Kit.Clip("growl1") };
			}
		}
		waves.NumEenemyWave = new int[] { 0, 3, 4, 6, 8 };
		waves.TimeSpawn = 2;
		// The waves spawn instead of the mission's SpawnManager, which then never ends the fight.
		sm.SpawnList = new Spawner[0];
		sm.SpawnCount = 99999;

		GameUI ui = Kit.Add<GameUI>("GameUI", null);
		ui.gameObject.AddComponent<LabelText>().skin = Skin();

		// Image effects on the fight camera of the mission, with placeholder shaders and ramp.
		GameObject cam = gm.playerPosition[GameConst.LevelNum].GetComponentsInChildren<Camera>(true)[0].gameObject;
		ColorCorrectionEffect color = cam.AddComponent<ColorCorrectionEffect>();
		color.shader = new Shader("Hidden/Grayscale Ramp");
		color.textureRamp = Kit.Texture("ramp");
		EdgeDetectEffect edge = cam.AddComponent<EdgeDetectEffect>();
		edge.shader = new Shader("Hidden/Edge Detect X");
		edge.threshold = 0.2f;
	}
}
