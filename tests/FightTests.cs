/*
 * Plays whole fights through the scene player. The constructor clicks from the Language scene to
 * the level page, and each test then sets game data directly (unlocks, prop counts, money, body
 * values) before it starts a mission with Fight or the endless button. Commands such as click,
 * press, release, wait and load go through player.Do, which returns the screen as text that the
 * tests search. Until steps the engine one frame at a time while it waits on a condition. Game
 * looks up the fight's manager anew on each read, so it follows scene loads.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Fights played through the area scenes as the level page opens them: missions won and
/// lost, props, aids, bullets, the boss and the endless fight.
/// </summary>
public class FightTests : PlayerTest
{
	/// <summary>
	/// Every test starts on the level page of the Main scene, reached by these clicks in this
	/// order.
	/// </summary>
	public FightTests()
	{
		player.Start("Language");
		Do("click SelectEnglish", "click Start", "click Gift", "click Level");
	}

	/// <summary>
	/// FindObjectOfType returns the newest live manager, so after a scene load or an endless
	/// restart this gives the current fight's manager.
	/// </summary>
	static GameManager Game
	{
		get { return UnityEngine.Object.FindObjectOfType<GameManager>(); }
	}

	static Prop Prop(PropType type)
	{
		return PropManager.GetProp(type);
	}

	/// <summary>
	/// Runs the commands in order and returns only the last screen text, or null when no command is
	/// given.
	/// </summary>
	string Do(params string[] commands)
	{
		string screen = null;
		foreach (string c in commands)
		{
			screen = player.Do(c);
		}
		return screen;
	}

	/// <summary>Mission `num` (0 to 4) of the first area, from the level page.</summary>
	string Fight(int num)
	{
		// The mission is unlocked straight in the data, so it can be picked without winning the
		// missions before it.
		Data.levels[0].levelDatas[num].isUnlock = true;
		Do("click LevelDataItem/Select#" + (num + 1), "click Fight");
		Assert.Equal("Snowfield", Engine.CurrentScene);
		return Do("wait 0.5");
	}

	/// <summary>Runs frames until the condition holds; false when `seconds` of game time pass first.</summary>
	static bool Until(Func<bool> done, float seconds)
	{
		// Time is counted in Engine.FrameTime steps, so the limit is game time, at most seconds /
		// FrameTime frames. The condition is checked before each frame and once more after the
		// last, so a condition met on the final frame still counts.
		for (float t = 0; t < seconds; t += Engine.FrameTime)
		{
			if (done())
			{
				return true;
			}
			Engine.Frame();
		}
		return done();
	}

	[Fact]
	public void MissionIsWonByTheStartingWeapon()
	{
		string screen = Fight(0);
		Assert.Contains("PanelGame/BulletCount: \"500/500\"", screen);
		Assert.Contains("PanelGame/EnemyCount: \"6/6\"", screen);
		Do("press Fire");
		// Fire stays held until the win page shows, for up to 60 seconds of game time.
		Assert.True(Until(() => Shown("PageWin/Back"), 60));
		screen = Do("release Fire");
		Assert.Contains("PanelGame/EnemyCount: \"0/6\"", screen);
		Assert.Contains("PanelGame/PageWin/Score: \"60\"", screen);
		Assert.Contains("PanelGame/PageWin/Coin: \"500\"", screen);
		Assert.Contains("PanelGame/PageWin/Weapon/Mp40Model: sprite weapon0", screen);
		Assert.Equal(1500, Data.coin);
		Assert.Equal(150, Data.money);
		// Winning the first mission unlocks only the second, not the third.
		Assert.True(Data.levels[0].levelDatas[1].isUnlock);
		Assert.False(Data.levels[0].levelDatas[2].isUnlock);
		screen = Do("click Back");
		Assert.Contains("== scene Main ==", screen);
		Assert.Contains("PanelLevel/Fight: [button]", screen);
	}

	[Fact]
	public void MissionIsLostThenResetForMoneyThenDied()
	{
		// With no rebirth props, the equipped rebirth slot cannot undo the death, so the lose page
		// appears.
		Prop(PropType.Rebirth).count = 0;
		// 300 money pays for exactly one reset at 200: the first reset leaves 100, and the second
		// click finds too little.
		Data.money = 300;
		Fight(0);
		Assert.True(Until(() => Shown("PageLose/Died"), 60));
		Assert.True(Game.Hp <= 0);
		// The lose page stops game time; a reset sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		string screen = Do("click Reset");
		Assert.Equal(100, Data.money);
		Assert.True(Game.Hp > 100);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("PageLose", screen);
		// Without 200 money the Reset button does nothing.
		Assert.True(Until(() => Shown("PageLose/Died"), 60));
		Do("click Reset");
		Assert.True(Shown("PageLose/Died"));
		Assert.Equal(100, Data.money);
		Do("click Died");
		Assert.True(Until(() => Engine.CurrentScene == "Main", 5));
		Assert.Equal(100, Data.money);
		// Prop1 is the rebirth slot, and its count of 0 set at the start is still shown back on
		// the main page.
		Assert.Contains("UIRoot/PanelPlayer/Prop1/Count: \"0\"", Do("wait 0.5"));
	}

	[Fact]
	public void BloodPropHealsHalfOfMaxLife()
	{
		Fight(0);
		// Max life is 200, so one blood prop heals 100: 40 becomes 140, and a second use takes 140
		// to 240, which is capped at 200.
		Assert.Equal(200, Game.Hpmax);
		Game.Hp = 40;
		int count = Prop(PropType.Blood).count;
		string screen = Do("click Prop0/Select");
		Assert.Equal(140, Game.Hp);
		Assert.Equal(count - 1, Prop(PropType.Blood).count);
		Assert.Contains("PanelGame/Prop0/Count: \"" + (count - 1) + "\"", screen);
		Do("click Prop0/Select");
		Assert.Equal(200, Game.Hp);
	}

	[Fact]
	public void EquippedRebirthPropRevivesByItself()
	{
		// A useIndex of 1 puts the rebirth prop in slot Prop1, whose count the screen check reads.
		Assert.Equal(1, Prop(PropType.Rebirth).useIndex);
		int count = Prop(PropType.Rebirth).count;
		Fight(0);
		// Dropping Hp to 0 and waiting 0.2 s revives the player to full life with one prop spent,
		// no lose page and game time still running.
		Game.Hp = 0;
		string screen = Do("wait 0.2");
		Assert.Equal(200, Game.Hp);
		Assert.Equal(count - 1, Prop(PropType.Rebirth).count);
		Assert.Contains("PanelGame/Prop1/Count: \"" + (count - 1) + "\"", screen);
		Assert.DoesNotContain("PageLose", screen);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AidFliesFiresAndEndsWhileHitsAreIgnored()
	{
		Fight(0);
		Do("wait 8");
		// No kills yet, so any score after the aid comes from its shots.
		Assert.Equal(0, Game.Score);
		string screen = Do("click Aid/Select");
		Assert.Contains("log: sound: copter", screen);
		Assert.Contains("PanelGame/Aid/Count: \"0\"", screen);
		AidHandler aid = UnityEngine.Object.FindObjectOfType<AidHandler>();
		Assert.NotNull(aid);
		Assert.True(aid.aidCamera.enabled);
		// While the aid camera is on, damage is ignored and Hp stays at 200.
		GameManager.ApplyDamage(50, false);
		Assert.Equal(200, Game.Hp);
		screen = Do("wait 5");
		// Each of the two launchers fires once per fireRate (0.2 s) for 1.6 s.
		Assert.InRange(screen.Split("log: sound: machinegun").Length - 1, 12, 16);
		// The aid object is destroyed once its flight ends, and a destroyed object compares equal
		// to null.
		Assert.True(aid == null);
		// The shots killed without the player firing.
		Assert.True(Game.Score > 0);
		// The full 500 bullets show that the player's gun never fired.
		Assert.Equal(500, GameManager.GetCurBulletCount());
		int hp = Game.Hp;
		GameManager.ApplyDamage(50, false);
		Assert.Equal(hp - 50, Game.Hp);
		// With none left, the slot flies nothing and the player can be hit.
		Do("click Aid/Select");
		Assert.Null(UnityEngine.Object.FindObjectOfType<AidHandler>());
		hp = Game.Hp;
		GameManager.ApplyDamage(50, false);
		Assert.Equal(hp - 50, Game.Hp);
	}

	[Fact]
	public void MissileAidBlastsTheEnemies()
	{
		AidManager.EquipAid(Data.aids[(int)AidType.Missile]);
		Fight(0);
		Do("wait 8", "click Aid/Select");
		// The missile prefab is kept so that a bomb can be spawned by hand later.
		GameObject bomb = UnityEngine.Object.FindObjectOfType<AidLauncher>().missile;
		Assert.Contains("log: sound: blast", Do("wait 5"));
		Assert.True(Game.Score > 0);
		// A blast hits an enemy once, though it lasts past the next physics step.
		Assert.True(Until(() => Array.Exists(UnityEngine.Object.FindObjectsOfType<Status>(), s => s.modelType == ModelType.Enemy), 10));
		Status enemy = Array.Find(UnityEngine.Object.FindObjectsOfType<Status>(), s => s.modelType == ModelType.Enemy);
		// At 10000 the blast cannot kill the enemy. One hit leaves 10000 − Damage, and a second
		// hit would leave 10000 − 2 × Damage.
		enemy.Hp = 10000;
		// Spawned on the enemy's position so the blast overlaps it at once.
		UnityEngine.Object.Instantiate(bomb, enemy.transform.position, Quaternion.identity);
		Do("wait 0.5");
		Assert.Equal(10000 - bomb.GetComponent<Bomb>().Damage, enemy.Hp);
	}

	[Fact]
	public void OutOfAmmoBulletsAreBoughtForCoins()
	{
		Fight(0);
		UnityEngine.Object.FindObjectOfType<GunShooter>().bulletCount = 0;
		string screen = Do("press Fire", "wait 1");
		Assert.Contains("PanelGame/BulletCount: \"0/500\"", screen);
		// An empty gun starts the scale tween on the bullet counter.
		Assert.True(GamePlayer.Find("BulletCount").GetComponent<TweenScale>().enabled);
		screen = Do("click BuyBullet");
		Assert.Contains("PanelGame/PageBuyBullet/ConfirmBuyBullet: [button]", screen);
		Assert.Equal(0f, Time.timeScale);
		screen = Do("click ConfirmBuyBullet");
		Assert.Equal(800, Data.coin);
		Assert.DoesNotContain("PageBuyBullet", screen);
		// Fire is still held after the purchase, so the count is checked against a bound rather
		// than an exact number.
		Assert.True(GameManager.GetCurBulletCount() > 190);
		Do("release Fire", "click BuyBullet", "click CancelBuyBullet");
		Assert.Equal(800, Data.coin);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BossEntranceThenBossIsStunnedAtEachQuarter()
	{
		// The player's HP body is raised so the player outlives the boss fight.
		BodyManager.GetBody(BodyType.HP).value = 100000;
		string screen = Fight(GameConst.BossLevel);
		Assert.DoesNotContain("EnemyCount", screen);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<BossShow>());
		// The boss spawner stays off while the entrance plays and turns on within 10 seconds.
		Assert.False(Game.spawnManager[4].gameObject.activeSelf);
		Assert.True(Until(() => Game.spawnManager[4].gameObject.activeSelf, 10));
		Assert.True(Until(() => UnityEngine.Object.FindObjectOfType<Boss>() != null, 5));
		Boss boss = UnityEngine.Object.FindObjectOfType<Boss>();
		Status status = boss.GetComponent<Status>();
		Assert.Equal(20000, status.Hp);
		Assert.Contains("PanelGame/BossLife: slider 1.00", Do("wait 0.1"));
		Animation anim = boss.Model.animation;
		Transform me = GameObject.FindWithTag("Player").transform;
		// Taking the log here means each later TakeLog holds only the lines written after this
		// point.
		Engine.TakeLog();
		foreach (float share in new[] { 0.75f, 0.5f, 0.25f })
		{
			// Damage of Hp − 20000·share + 1 leaves Hp just under the quarter mark; for share
			// 0.75, Hp 20000 becomes 14999.
			status.ApplyDamage(status.Hp - 20000 * share + 1, Vector3.zero);
			Assert.False(anim.IsPlaying("stun"));
			// The first stun comes as it walks up, the others while it idles or attacks.
			Assert.True(Until(() => anim.IsPlaying("stun"), 30));
			Assert.Contains("sound: bossStun", Engine.TakeLog());
			// It stays stunned in front of the player, and is not stunned again until the next
			// quarter is lost.
			Do("wait 6");
			Assert.False(anim.IsPlaying("stun"));
			// The boss stands 4 to 6 units ahead of the player, measured along the player's
			// facing.
			Assert.InRange(Vector3.Dot(boss.transform.position - me.position, me.forward), 4, 6);
			Assert.True(Until(() => anim.IsPlaying("attack0") || anim.IsPlaying("attack1"), 5));
		}
		// After three quarters are lost, Hp is 4999 of 20000, which shows as 0.25.
		Assert.Contains("PanelGame/BossLife: slider 0.25", Do("wait 0.1"));
		Assert.True(Game.Hp < Game.Hpmax);
		// Killed as it walks up again, it stops where it falls.
		boss.transform.position -= me.forward * 20;
		Do("wait 0.5");
		status.ApplyDamage(status.Hp, Vector3.zero);
		Do("wait 0.1");
		Assert.True(anim.IsPlaying("died"));
		Vector3 fell = boss.transform.position;
		Do("wait 0.5");
		// The boss does not move in the 0.5 s after its death; it is removed within 5 seconds, and
		// its life bar goes with it.
		Assert.Equal(fell, boss.transform.position);
		Assert.True(Until(() => boss == null, 5));
		Assert.DoesNotContain("BossLife", Do("wait 0.1"));
	}

	[Fact]
	public void EveryAreasBossEntranceTurnsTheBossSpawnerOn()
	{
		// Areas 1 to 3 load scenes 4 to 6, the area index plus 3.
		for (int area = 1; area < 4; area++)
		{
			Data.levels[area].isUnlock = true;
			Data.levels[area].levelDatas[GameConst.BossLevel].isUnlock = true;
			Do("click LevelItem/Select#" + (area + 1), "click LevelDataItem/Select#5", "click Fight");
			Assert.Equal(area + 3, Engine.CurrentSceneIndex);
			Assert.True(Until(() => Game.spawnManager[GameConst.BossLevel].gameObject.activeSelf, 10));
			// The test goes back to Main and reopens the level page for the next area.
			Do("load Main", "click Level");
		}
	}

	[Fact]
	public void AHitJoltsTheViewWhichSettlesBack()
	{
		Fight(0);
		Transform view = UnityEngine.Object.FindObjectOfType<MouseLooking>().transform;
		Vector3 rest = view.forward;
		// A hit with true moves the view by more than 0.1, and within 2 seconds it settles back to
		// within 0.001 of where it started.
		GameManager.ApplyDamage(10, true);
		Assert.True(Vector3.Distance(rest, view.forward) > 0.1f);
		Assert.True(Until(() => Vector3.Distance(rest, view.forward) < 0.001f, 2));
	}

	[Fact]
	public void ExplodingEnemyHitsAsItBlowsUp()
	{
		Data.levels[1].isUnlock = true;
		Data.levels[1].levelDatas[1].isUnlock = true;
		// The second mission of the second area, which plays in the Desert scene.
		Do("click LevelItem/Select#2", "click LevelDataItem/Select#2", "click Fight");
		Assert.Equal("Desert", Engine.CurrentScene);
		Enemys bomber = null;
		Assert.True(Until(() => (bomber = Array.Find(UnityEngine.Object.FindObjectsOfType<Enemys>(), e => e.enemyType == EnemyType.Explosion)) != null, 10));
		Engine.TakeLog();
		// Only the bomber is let through.
		Assert.True(Until(() =>
		{
			foreach (Enemys e in UnityEngine.Object.FindObjectsOfType<Enemys>())
			{
				// Every other enemy is destroyed on each frame, so only the bomber reaches the
				// player.
				if (e != bomber) UnityEngine.Object.Destroy(e.gameObject);
			}
			return bomber == null;
		}, 20));
		// One more frame runs after the bomber is gone before the log is read.
		Engine.Frame();
		Assert.Contains("sound: explosion", Engine.TakeLog());
		// The life lost matches LEVELDATA_DAMAGE at the area and mission picked, both index 1.
		Assert.Equal(Game.Hpmax - GameConst.LEVELDATA_DAMAGE[1, 1], Game.Hp);
	}

	[Fact]
	public void EndlessFightPicksNoBossMissionAndNeverEnds()
	{
		// Four restarts in a row check that each endless fight replaces the one before.
		for (int i = 0; i < 4; i++)
		{
			Do("click EndlessFight", "wait 0.5");
			Assert.True(GameConst.isEndlessGame);
			Assert.NotEqual(GameConst.BossLevel, GameConst.LevelNum);
			Assert.Equal(GameConst.curLevelData.levelIndex + 3, Engine.CurrentSceneIndex);
			// An endless fight reports 99999 enemies, so the count never runs out.
			Assert.Equal(99999, GameManager.GetEnemyCount());
			// The manager of the fight before was replaced, not kept beside this one.
			Assert.Single(UnityEngine.Object.FindObjectsOfType<GameManager>());
			Do("click Pause", "click Back", "wait 0.5");
			Assert.Equal("Main", Engine.CurrentScene);
		}
		Data.bodys[0].value = 100000;
		Do("click EndlessFight", "wait 1", "press Fire");
		// Sixty seconds of held fire with kills still bring no win page.
		Assert.False(Until(() => Shown("PageWin"), 60));
		Assert.True(Game.Score > 0);
		// Every enemy spawned in an endless fight has a name starting with EndlessEnemy.
		Assert.All(UnityEngine.Object.FindObjectsOfType<Enemys>(), e => Assert.StartsWith("EndlessEnemy", e.name));
	}
}
