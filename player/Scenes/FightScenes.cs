/*
 * Builds each fight area in code as its scene loader. Area first makes sure the data root exists
 * and picks a default mission when none was chosen. It then creates the GameManager with three
 * enemy prefabs and five player positions on a ring, each with its own spawn manager, followed by
 * the boss entrances and the HUD. Every prefab here goes through Kit.Prefab from objects built on
 * the spot. Player positions, spawn managers and HUD pages are all built inactive, so the code
 * that runs the fight has to turn on the ones it uses.
 */
using UnityEngine;

/// <summary>
/// Scenes 3 to 6, the four areas: GameManager with the five player positions and
/// spawn managers (missions 1 to 4, then the boss's), the boss entrances, the enemies, the boss
/// and the HUD (PanelGame). Blank placeholders stand for art and sound.
/// </summary>
public static class FightScenes
{
	/// <summary>
	/// Each value doubles as the index into the enemies array built in Area, so this order must
	/// match that loop's casts: 0 Melee, 1 Exploding, 2 Remote.
	/// </summary>
	enum Kind { Melee, Exploding, Remote }

	// The enemy kinds of each area; mission m sends the first m+1 of them.
	static readonly Kind[][] kinds = {
		new[] { Kind.Melee }, new[] { Kind.Melee, Kind.Exploding },
		new[] { Kind.Melee, Kind.Remote }, new[] { Kind.Melee, Kind.Remote, Kind.Exploding } };

	/// <summary>
	/// Distance of every player position from the arena centre; spawners stand at half of it, or a
	/// little more, on the far side of the centre.
	/// </summary>
	const float Radius = 30;

	public static void Area(int area)
	{
		// When this is true, the data root has just been built and a reload of this scene is
		// queued, so nothing of the area is built on this pass.
		if (MenuScenes.InitFirst())
		{
			return;
		}
		// A start without a chosen mission, such as loading the area by name, falls back to this
		// area's first mission; area indexes the levels DataManager holds.
		if (GameConst.curLevelData == null)
		{
			GameConst.curLevel = DataManager.GetData().levels[area];
			GameConst.curLevelData = GameConst.curLevel.levelDatas[0];
			GameConst.LevelNum = 0;
		}
		GameManager gm = Kit.Add<GameManager>("GameManager", null);
		gm.bossShowPosition = Kit.Obj("BossShowPosition").transform;
		gm.soldierPrefab = Kit.Add<SoldierDied>("SoldierDied", null);
		// The fallen soldier's clip lasts 2 seconds, and its end event sends OnPlayFinish to the
		// soldier's object.
		gm.soldierPrefab.gameObject.AddComponent<Animation>().clip = FightPrefabs.EventClip("died", 2, "OnPlayFinish");
		Kit.Prefab(gm.soldierPrefab.gameObject);
		GameObject[] enemies = new GameObject[3];
		for (int k = 0; k < 3; k++)
		{
			enemies[k] = Enemy((Kind)k, "Enemy" + (Kind)k);
		}
		gm.endlessEnemy = Enemy(Kind.Melee, "EndlessEnemy");
		gm.playerPosition = new PlayerPosition[5];
		gm.spawnManager = new SpawnManager[5];
		for (int i = 0; i < 5; i++)
		{
			// Five positions 72 degrees apart: i = 0 sits at (0, 0, 30), and i = 1 gives a ≈ 1.257
			// rad and p ≈ (28.5, 0, 9.3).
			float a = i * 72 * Mathf.Deg2Rad;
			Vector3 p = new Vector3(Mathf.Sin(a), 0, Mathf.Cos(a)) * Radius;
			gm.playerPosition[i] = Player(i, p);
			// The enemies come from beyond the arena centre, straight at the player's guns.
			SpawnManager sm = gm.spawnManager[i] = Kit.Add<SpawnManager>("SpawnManager" + i, null);
			// Built inactive with its spawners as children, so none of them runs until the manager
			// is switched on.
			sm.gameObject.SetActive(false);
			sm.SpawnTime = 3;
			// The boss mission gets one boss spawn in SpawnList; the minion spawner is only
			// parented to the manager and left out of SpawnList, so it works by its own AutoSpawn
			// settings.
			if (i == GameConst.BossLevel)
			{
				sm.SpawnCount = 1;
				sm.SpawnList = new Spawner[] { Spawner(sm, "BossSpawner", Boss(area), -p * 0.5f) };
				Spawner minions = Spawner(sm, "Minions", enemies[0], -p * 0.5f);
				minions.AutoSpawn = true;
				minions.SpawnedMax = 4;
				minions.TimeSpawn = 6;
				continue;
			}
			Kind[] ks = kinds[area];
			// Mission i uses the first i+1 kinds, capped by how many the area has, and SpawnCount
			// then rounds 6 + 2i up to a multiple of n by integer division. For area 3, i = 1
			// gives n = 2 and a count of 8, and i = 2 gives n = 3 and (10 + 2) / 3 * 3 = 12.
			int n = System.Math.Min(i + 1, ks.Length);
			sm.SpawnList = new Spawner[n];
			for (int j = 0; j < n; j++)
			{
				// Each further spawner stands 0.1 of the radius farther out: for i = 0 with p =
				// (0, 0, 30), spawner 0 is at (0, 0, -15) and spawner 1 at (0, 0, -18).
				sm.SpawnList[j] = Spawner(sm, "Spawner" + j, enemies[(int)ks[j]], -p * (0.5f + j * 0.1f));
			}
			// 6 to 12 enemies, a whole number of rounds of the spawners.
			sm.SpawnCount = (6 + 2 * i + n - 1) / n * n;
		}
		BossManager bm = Kit.Add<BossManager>("BossManager", null);
		bm.BossShow = new BossShow[4];
		// All four entrances are built in every area, whatever the value of area.
		for (int i = 0; i < 4; i++)
		{
			bm.BossShow[i] = BossShow(i);
		}
		Hud();
	}

	/// <summary>A player position: the player (tagged Player) with its camera and the weapon, aid and soldier parents.</summary>
	static PlayerPosition Player(int i, Vector3 position)
	{
		PlayerPosition pp = Kit.Add<PlayerPosition>("PlayerPosition" + i, null);
		pp.transform.position = position;
		GameObject player = Kit.Obj("Player", pp.transform);
		player.tag = "Player";
		player.AddComponent<Status>().modelType = ModelType.Player;
		player.AddComponent<SphereCollider>().radius = 1;
		// Each of the five positions gets its own camera tagged MainCamera; since every
		// PlayerPosition is built inactive, none of them is live until one is switched on.
		Kit.Add<Camera>("Camera", player.transform).tag = "MainCamera";
		pp.WeaponParent = Kit.Obj("WeaponParent", player).transform;
		// The aid flies in above and behind the player.
		pp.AssistParent = Kit.Obj("AssistParent", player).transform;
		pp.AssistParent.localPosition = new Vector3(0, 10, -5);
		pp.SoldierParent = Kit.Obj("SoldierParent", player).transform;
		pp.gameObject.SetActive(false);
		return pp;
	}

	static Spawner Spawner(SpawnManager sm, string name, GameObject prefab, Vector3 position)
	{
		Spawner sp = Kit.Add<Spawner>(name, sm.transform);
		sp.transform.position = position;
		sp.ObjectSpawn = prefab;
		sp.SpawnAreaSize = 1;
		return sp;
	}

	/// <summary>A model with looping clips of these names and lengths.</summary>
	static GameObject Model(Transform parent, params object[] clips)
	{
		GameObject model = Kit.Obj("Model", parent);
		Animation anim = model.AddComponent<Animation>();
		// clips holds name and length pairs. Each length must be a boxed float (1f, not 1), or the
		// unboxing cast throws InvalidCastException. An odd count throws when the loop reads the
		// missing last length.
		for (int i = 0; i < clips.Length; i += 2)
		{
			anim.AddClip(new AnimationClip((string)clips[i], (float)clips[i + 1]), (string)clips[i]);
		}
		return model;
	}

	/// <summary>The body every fighter shares: tagged Enemy, its Status, motor, collider and DamageManager.</summary>
	static Status Body(string name, ModelType type, float speed, float radius)
	{
		GameObject go = Kit.Obj(name);
		go.tag = "Enemy";
		Status status = go.AddComponent<Status>();
		status.modelType = type;
		status.RootBody = go;
		go.AddComponent<CharacterMotor>().movement.maxForwardSpeed = speed;
		go.AddComponent<SphereCollider>().radius = radius;
		go.AddComponent<DamageManager>().body = go;
		return status;
	}

	static GameObject Enemy(Kind kind, string name)
	{
		// Speed by kind is Exploding 7, Remote 4 and Melee 5, and all share a radius of 1.5; only
		// Remote gets an AttackDistance of 15, the others 3.
		Status status = Body(name, ModelType.Enemy, kind == Kind.Exploding ? 7 : kind == Kind.Remote ? 4 : 5, 1.5f);
		Enemys e = status.gameObject.AddComponent<Enemys>();
		e.Model = status.Oldbody = Model(status.transform, "run", 0.8f, "attack0", 1f);
		e.AttackDistance = kind == Kind.Remote ? 15 : 3;
		e.enemyType = kind == Kind.Exploding ? EnemyType.Explosion : EnemyType.Remote;
		if (kind == Kind.Remote)
		{
			// Only Remote enemies get a BulletRoot child and a shot prefab; the other kinds leave
			// both unset.
			e.BulletRoot = Kit.Obj("BulletRoot", status.transform).transform;
			e.BulletPrefab = Shot("EnemyShot");
		}
		if (kind == Kind.Exploding)
		{
			// The blast is a prefab of its own that Status holds as the dead body's explosion, not
			// a child of the enemy.
			Explosion blast = Kit.Add<Explosion>("Blast", null);
			blast.Force = 500;
			blast.Radius = 5;
			blast.Sounds = new AudioClip[] { Kit.Clip("explosion") };
			status.DeadbodyExplosion = Kit.Prefab(blast.gameObject);
		}
		return Kit.Prefab(status.gameObject);
	}

	/// <summary>A shot the enemies throw, only seen (their hit lands through the attack).</summary>
	static GameObject Shot(string name)
	{
		// Only a Rigidbody: the shot carries no collider and no damage component.
		return Kit.Prefab(Kit.Add<Rigidbody>(name, null).gameObject);
	}

	static GameObject Boss(int area)
	{
		Status status = Body("Boss" + area, ModelType.Boss, 4, 3);
		Boss boss = status.gameObject.AddComponent<Boss>();
		boss.Model = status.Oldbody = Model(status.transform, "idle", 1f, "run", 1f, "attack0", 1.5f, "attack1", 2f, "stun", 2f, "died", 2f);
		boss.IdleTime = 2;
		boss.AttackDistance = 6;
		// Bosses of areas 0 and 1 keep an empty array rather than null.
		boss.BulletRoot = new Transform[0];
		if (area >= 2)
		{
			// The bosses of the last two areas also throw shots from both hands.
			boss.BulletRoot = new Transform[] { Kit.Obj("HandL", status.transform).transform, Kit.Obj("HandR", status.transform).transform };
			boss.BulletPrefab = Shot("BossShot");
		}
		SoundHandler sound = status.gameObject.AddComponent<SoundHandler>();
		sound.attack = new AudioClip[] { Kit.Clip("bossAttack0"), Kit.Clip("bossAttack1") };
		sound.hit = Kit.Clip("bossStun");
		sound.died = Kit.Clip("bossDied");
		return Kit.Prefab(status.gameObject);
	}

	/// <summary>The entrance of boss i: its clip ends by calling Boss{i}MoveFinish.</summary>
	static BossShow BossShow(int i)
	{
		BossShow show = Kit.Add<BossShow>("BossShow" + i, null);
		show.audio0 = Kit.Clip("bossRoar");
		show.audio1 = Kit.Clip("bossLand");
		show.gameObject.AddComponent<Animation>().clip = FightPrefabs.EventClip("enter", 2, "Boss" + i + "MoveFinish");
		show.Model = Model(Kit.Obj("Body", show.transform).transform, "start", 2f, "idle", 1f);
		Kit.Prefab(show.gameObject);
		return show;
	}

	// ---- The HUD.

	static GameObject Page(Transform parent, string name)
	{
		GameObject page = Kit.Obj(name, parent);
		// HUD pages start hidden, and GamePlayer's walk skips inactive objects, so none of their
		// widgets is printed or clickable until something activates the page.
		page.SetActive(false);
		return page;
	}

	static void Hud()
	{
		PanelGame pg = Kit.Add<PanelGame>("PanelGame", null);
		Transform t = pg.transform;
		pg.audioGameEnd = Kit.Clip("win", 2);
		pg.labelBulletCount = Kit.Label(t, "BulletCount");
		pg.tweenBullet = pg.labelBulletCount.gameObject.AddComponent<TweenScale>();
		pg.tweenBullet.enabled = false;
		pg.labelEnemyCount = Kit.Label(t, "EnemyCount");
		pg.sliderPlayer = Kit.Slider(t, "Life", 1);
		pg.sliderBoss = Kit.Slider(t, "BossLife", 1);
		// Kit.Button names these Pause and BuyBullet after their handlers; those are the names
		// GamePlayer's click command takes.
		Kit.Button(t, pg, "OnButtonPause");
		Kit.Button(t, pg, "OnButtonBuyBullet");
		// Fire has separate press and release delegates, so shooting is driven by a press command
		// and a later release command rather than a click.
		UIEventTrigger fire = Kit.Add<UIEventTrigger>("Fire", t);
		fire.onPress.Add(new EventDelegate(pg, "OnButtonStartShoot"));
		fire.onRelease.Add(new EventDelegate(pg, "OnButtonStopShoot"));
		pg.propItems = new PropItem[2];
		for (int i = 0; i < 2; i++)
		{
			// Both prop slots have a button named Select, so a command tells them apart by path
			// suffix, such as Prop1/Select, or by Select#2.
			PropItem prop = pg.propItems[i] = Kit.Add<PropItem>("Prop" + i, t);
			prop.labelName = Kit.Label(prop.transform, "Name");
			prop.labelUseCount = Kit.Label(prop.transform, "Count");
			prop.spriteIcon = Kit.Sprite(prop.transform, "Icon");
			Kit.Button(prop.transform, prop, "OnButtonSelect");
		}
		AidItem aid = pg.aidItem = Kit.Add<AidItem>("Aid", t);
		aid.labelName = Kit.Label(aid.transform, "Name");
		aid.labelUseCount = Kit.Label(aid.transform, "Count");
		aid.spriteIcon = Kit.Sprite(aid.transform, "Icon");
		Kit.Button(aid.transform, aid, "OnButtonSelect");

		Transform win = (pg.PageWin = Page(t, "PageWin")).transform;
		pg.labelCount = Kit.Label(win, "Count");
		pg.labelTime = Kit.Label(win, "Time");
		pg.labelScore = Kit.Label(win, "Score");
		pg.priceCoin = Kit.Price(win, "Coin");
		pg.priceMoney = Kit.Price(win, "Money");
		pg.tfWeapon = Kit.Obj("Weapon", win).transform;
		// PageWin and PagePause each get a Back button wired to the same OnButtonBack.
		Kit.Button(win, pg, "OnButtonBack");

		Transform lose = (pg.PageLose = Page(t, "PageLose")).transform;
		Kit.Button(lose, pg, "OnButtonDied");
		// The rebirth price is built under the Reset button's object, so it prints as
		// PageLose/Reset/Price.
		Kit.Price(Kit.Button(lose, pg, "OnButtonReset").transform, "Price").Init(0, GameConst.BUY_REBIRTH_PRICE);

		Transform pause = (pg.PagePause = Page(t, "PagePause")).transform;
		Kit.Button(pause, pg, "OnButtonContinue");
		Kit.Button(pause, pg, "OnButtonBack");
		// Each slider gets a child Value label, returned through out straight into PanelGame's
		// field, and a change runs the named PanelGame handler.
		pg.sliderSound = Kit.Slider(pause, "Sound", pg, "OnSetSoundValue", out pg.labelSoundValue);
		pg.sliderCrosshair = Kit.Slider(pause, "Crosshair", pg, "OnSetCrosshairValue", out pg.labelCrosshairValue);

		Transform buy = (pg.PageBuyBullet = Page(t, "PageBuyBullet")).transform;
		// The label shows the bought amount with a plus sign, taken from GameConst.
		Kit.Label(buy, "Count", "+" + GameConst.BUY_BULLET_COUNT);
		Kit.Price(buy, "Price").Init(GameConst.BUY_BULLET_PRICE, 0);
		Kit.Button(buy, pg, "OnButtonConfirmBuyBullet");
		Kit.Button(buy, pg, "OnButtonCancelBuyBullet");
	}
}
