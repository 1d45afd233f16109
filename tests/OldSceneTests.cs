/*
 * Plays the older scenes: the Mainmenu and FinalScore GUI screens, wave mode in Demo, and effect
 * components. KillEnemies gives each living enemy damage equal to its Hp and returns how many it
 * killed, so waves end without fighting. MaterialOf reads ImageEffectBase's non-public material
 * property by reflection, since the tests need the values set on it.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The older menus, wave mode in the Demo scene, and the effects.
/// </summary>
public class OldSceneTests : PlayerTest
{
	static int KillEnemies()
	{
		int n = 0;
		foreach (Status s in UnityEngine.Object.FindObjectsOfType<Status>())
		{
			// Only living enemies count, so a return of 0 means none have spawned yet or all are
			// dead.
			if (s.modelType == ModelType.Enemy && s.Hp > 0)
			{
				s.ApplyDamage(s.Hp, Vector3.zero);
				n++;
			}
		}
		return n;
	}

	static Material MaterialOf(ImageEffectBase effect)
	{
		PropertyInfo p = typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic);
		return (Material)p.GetValue(effect);
	}

	[Fact]
	public void MenuUiStartGameOpensDemo()
	{
		string screen = player.Start("Mainmenu");
		Assert.Contains("gui button: [START GAME]", screen);
		Assert.Contains("log: open url: http://www.devteam.example/", player.Do("gui WEBSITE"));
		// With no skin set, the buttons draw in the default one.
		UnityEngine.Object.FindObjectOfType<MenuUI>().skin = null;
		Assert.Contains("gui button: [START GAME]", player.Do("wait 0.1"));
		screen = player.Do("gui START GAME");
		Assert.Contains("== scene Demo ==", screen);
		Assert.Contains("log: sound: menu", screen);
		// Started on its own, the Demo built the Init objects first and took area 1, mission 1 from the save.
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<WaveManager>());
		Assert.Same(DataManager.GetData().levels[0].levelDatas[0], GameConst.curLevelData);
		Assert.Equal(0, GameConst.LevelNum);
	}

	[Fact]
	public void DemoWaveEndsWithWaveCompleteAndTheNextWaveStarts()
	{
		player.Start("Demo");
		WaveManager waves = UnityEngine.Object.FindObjectOfType<WaveManager>();
		string screen = string.Empty;
		int killed = 0;
		// Up to 200 half-second waits, 100 s in all, killing each time until WAVE COMPLETE shows.
		for (int i = 0; i < 200 && !screen.Contains("WAVE COMPLETE"); i++)
		{
			killed += KillEnemies();
			screen = player.Do("wait 0.5");
		}
		Assert.Contains("gui label: \"WAVE COMPLETE\"", screen);
		// At least one kill was needed, and no more than NumEenemyWave[1]; WaveNum has already
		// moved to 2.
		Assert.InRange(killed, 1, waves.NumEenemyWave[1]);
		Assert.Equal(2, waves.WaveNum);
		// NEXT WAVE shows within 7 s, and new enemies within 4 s more.
		Assert.Contains("gui label: \"NEXT WAVE\"", player.Do("wait 7"));
		player.Do("wait 4");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Enemy"));
		// Without a GameUI to show the messages, the waves still go on.
		UnityEngine.Object.Destroy(UnityEngine.Object.FindObjectOfType<GameUI>());
		for (int i = 0; i < 200 && waves.WaveNum == 2; i++)
		{
			KillEnemies();
			player.Do("wait 0.5");
		}
		Assert.Equal(3, waves.WaveNum);
		player.Do("wait 11");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Enemy"));
	}

	[Fact]
	public void FinalScoreShowsTheCarriedOverScore()
	{
		player.Start("Demo");
		// Waits at most 40 half-second steps for the first enemy to kill.
		for (int i = 0; i < 40 && KillEnemies() == 0; i++)
		{
			player.Do("wait 0.5");
		}
		// The spawn flash came with the enemy; its guide (NcDontActive) removed itself.
		GameObject flash = Engine.Roots().Find(g => g.name == "SpawnEffect(Clone)");
		Assert.Equal(0, flash.transform.childCount);
		player.Do("wait 0.5");
		int score = GameManager.GetScore();
		Assert.True(score > 0);
		player.Do("load FinalScore");
		// With no skin set, the screen draws in the default one.
		UnityEngine.Object.FindObjectOfType<FinalScoreMenu>().skin = null;
		string screen = player.Do("wait 0.1");
		Assert.Contains("gui label: \"GAME OVER\"", screen);
		Assert.Contains("gui label: \"" + score + "\"", screen);
		Assert.Contains("== scene Demo ==", player.Do("gui TRY AGAIN"));
		// TRY AGAIN keeps a single GameManager across the reload; MAIN MENU removes it.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
		player.Do("load FinalScore");
		Assert.Contains("== scene Mainmenu ==", player.Do("gui MAIN MENU"));
		Assert.Null(UnityEngine.Object.FindObjectOfType<GameManager>());
	}

	[Fact]
	public void ImageEffectsSetTheirMaterialOnARenderedFrame()
	{
		player.Start("Demo");
		ColorCorrectionEffect color = UnityEngine.Object.FindObjectOfType<ColorCorrectionEffect>();
		EdgeDetectEffect edge = UnityEngine.Object.FindObjectOfType<EdgeDetectEffect>();
		Assert.Same(Camera.main.gameObject, color.gameObject);
		Assert.Same(Camera.main.gameObject, edge.gameObject);
		Engine.Frame();
		// The materials hold these values only after a frame: the ramp texture and an edge
		// threshold of 0.04.
		Assert.Same(color.textureRamp, MaterialOf(color).GetTexture("_RampTex"));
		Assert.Equal(0.04f, MaterialOf(edge).GetFloat("_Treshold"), 4);
	}

	/// <summary>
	/// Records the last speed rate it is given, so the test sees whether a speed change reached it.
	/// </summary>
	class SpeedProbe : NcEffectBehaviour
	{
		public float speed;

		public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime)
		{
			speed = fSpeedRate;
		}
	}

	[Fact]
	public void DetachedObjectGetsTheSpeedOfItsEffect()
	{
		GameObject effect = new GameObject("Effect");
		GameObject detached = new GameObject("Detached");
		SpeedProbe probe = new GameObject("Particles").AddComponent<SpeedProbe>();
		probe.transform.parent = detached.transform;
		// Create links detached to effect, so a speed change on effect reaches the probe under
		// detached.
		NcDetachObject.Create(effect, detached);
		NcEffectBehaviour.AdjustSpeedRuntime(effect, 2.5f);
		Assert.Equal(2.5f, probe.speed);
	}

	[Fact]
	public void ZoomOnCenterScalesTheLevelPageAreasByTheirDistanceFromTheCentre()
	{
		player.Start("Language");
		player.Do("click SelectEnglish");
		player.Do("click Start");
		player.Do("click Level");
		UIScrollView scroll = GamePlayer.Find("ScrollView").GetComponent<UIScrollView>();
		// Momentum of 30 on x moves the view this frame, which spends it to zero and rescales the
		// areas.
		scroll.currentMomentum = new Vector3(30, 0, 0);
		Engine.Frame();
		Transform areas = GamePlayer.Find("ScrollView/Areas").transform;
		// 300 apart: 1 at the centre, 1 - 0.3 * 300 / 580 next, the floor 0.7 past 580.
		float[] expected = { 1, 0.8448f, 0.7f, 0.7f };
		for (int i = 0; i < expected.Length; i++)
		{
			Assert.Equal(expected[i], areas.GetChild(i).localScale.x, 3);
		}
		Assert.Equal(Vector3.zero, scroll.currentMomentum);
	}
}
