using UnityEngine;

/// <summary>
/// Prefabs that the Init scene hands to WeaponManager and AidManager: the weapons (index = WeaponType
/// value), their models for the pages, and the two aids. Blank placeholders stand for art and sound.
/// </summary>
public static class FightPrefabs
{
	public static WeaponInfo[] Weapons()
	{
		return new WeaponInfo[] {
			Weapon(WeaponType.Mp40, "Mp40", Kit.T("可靠的冲锋枪。", "A trusty submachine gun."), 20, 0, 500, 0.1f,
				new int[] { 300, 600, 1200, 2400, 4800 }),
			Weapon(WeaponType.Lightning, Kit.T("闪电枪", "Lightning gun"), Kit.T("电弧击穿一切。", "An arc that hits what the sight is on."), 60, 300, 1500, 0.3f,
				new int[] { 800, 1600, 3200, 6400, 12800 }) };
	}

	/// <summary>A weapon: its data, a GunShooter over two guns with their launchers, the hit flash and the view.</summary>
	static WeaponInfo Weapon(WeaponType type, string name, string info, int damage, int unlock, int buyMax, float fireRate, int[] prices)
	{
		WeaponInfo wi = Kit.Add<WeaponInfo>(type.ToString(), null);
		wi.weaponType = type;
		wi.weaponName = name;
		wi.weaponInfo = info;
		wi.damage = damage;
		wi.damageAdd = damage / 4;
		wi.bulletCount = 30;
		wi.bulletCountAdd = 5;
		wi.reloadTime = fireRate;
		wi.reloadTimeAdd = fireRate / 10;
		wi.unlockPrice = unlock;
		wi.buyMaxPrice = buyMax;
		wi.upgradePrice = prices;
		GameObject go = wi.gameObject;
		Animation anim = go.AddComponent<Animation>();
		anim.AddClip(new AnimationClip("shoot", fireRate), "shoot");
		anim.AddClip(new AnimationClip("down", 0.4f), "down");
		anim.AddClip(new AnimationClip("up", 0.4f), "up");
		GunShooter shooter = go.AddComponent<GunShooter>();
		shooter.Guns = new GameObject[2];
		GameObject bullet = type == WeaponType.Lightning ? null : Bullet();
		for (int i = 0; i < 2; i++)
		{
			WeaponLauncher gun = Kit.Add<WeaponLauncher>("Gun" + i, go.transform);
			gun.transform.localPosition = new Vector3(i == 0 ? -0.3f : 0.3f, -0.2f, 0.3f);
			gun.MuzzlePosition = Kit.Obj("Muzzle", gun.transform);
			gun.MuzzlePosition.transform.localPosition = new Vector3(0, 0, 0.5f);
			gun.Flash = Kit.Obj("Flash", gun.transform);
			gun.Flash.SetActive(false);
			gun.fireRate = fireRate;
			gun.playerAnim = anim;
			gun.SoundGun = new AudioClip[] { Kit.Clip(type + "Shot", 0.1f) };
			gun.bullet = bullet;
			gun.ForceShoot = 2000;
			if (bullet == null)
			{
				// The lightning gun fires its bolt along the camera's centre ray.
				gun.gameObject.AddComponent<ParticleEmitter>();
				gun.gameObject.AddComponent<ParticleRenderer>();
				LightningBolt bolt = gun.gameObject.AddComponent<LightningBolt>();
				bolt.start = gun.MuzzlePosition.transform;
				bolt.fireTime = fireRate;
				bolt.zigs = 20;
				bolt.ParticleHit = Hit();
				bolt.HitTagLists = new string[] { "Enemy" };
				bolt.soundShoot = Kit.Clip("lightning");
			}
			shooter.Guns[i] = gun.gameObject;
		}
		go.AddComponent<SelfDamageView>().TextureDamage = Kit.Texture("damage");
		go.AddComponent<MouseLooking>();
		Kit.Prefab(go);
		return wi;
	}

	/// <summary>A bullet: flies forward and hits by its ray (its damage comes from the weapon).</summary>
	static GameObject Bullet()
	{
		MoverBullet mover = Kit.Add<MoverBullet>("Bullet", null);
		mover.Lifetime = 3;
		mover.Sounds = new AudioClip[0];
		mover.gameObject.AddComponent<Rigidbody>();
		Bullets b = mover.gameObject.AddComponent<Bullets>();
		b.ParticleHit = Hit();
		b.HitTagLists = new string[] { "Enemy" };
		return Kit.Prefab(mover.gameObject);
	}

	/// <summary>An effect prefab (blank art) whose editor-only guide removes itself when the effect is made.</summary>
	public static GameObject Effect(string name)
	{
		GameObject effect = Kit.Add<EffectScriptSample>(name, null).gameObject;
		Kit.Add<NcDontActive>("Guide", effect.transform);
		return Kit.Prefab(effect);
	}

	static GameObject[] Hit()
	{
		return new GameObject[] { Effect("HitEffect") };
	}

	public static GameObject[] WeaponModels()
	{
		GameObject[] models = new GameObject[2];
		for (int i = 0; i < models.Length; i++)
		{
			models[i] = Kit.Prefab(Kit.Sprite(null, (WeaponType)i + "Model", "weapon" + i).gameObject);
		}
		return models;
	}

	public static AidInfo[] Aids()
	{
		return new AidInfo[] { Aid(AidType.Medicine, 50, false), Aid(AidType.Missile, 100, true) };
	}

	/// <summary>
	/// An aid: it flies by (its clip ends by calling OnAidFinish) with its own camera while two
	/// launchers fire guided shots at the enemies.
	/// </summary>
	static AidInfo Aid(AidType type, int price, bool bomb)
	{
		AidInfo info = Kit.Add<AidInfo>("Aid" + (int)type, null);
		info.aidType = type;
		info.aidName = GameConst.TEXT_AID_NAME[GameConst.LANGUAGE_TYPE, (int)type];
		info.info = GameConst.TEXT_AID_INFO[GameConst.LANGUAGE_TYPE, (int)type];
		info.price = price;
		AidHandler handler = info.gameObject.AddComponent<AidHandler>();
		handler.audioCopter = Kit.Clip("copter", 5);
		handler.cameraLifeTime = 3;
		handler.aidCamera = Kit.Add<Camera>("AidCamera", info.transform);
		info.gameObject.AddComponent<Animation>().clip = EventClip("flyby", 5, "OnAidFinish");
		GameObject missile = Missile(bomb);
		for (int i = 0; i < 2; i++)
		{
			AidLauncher launcher = Kit.Add<AidLauncher>("Launcher" + i, info.transform);
			// One behind the other, so that their shots never meet on the way.
			launcher.transform.localPosition = new Vector3(i * 6 - 3, 0, i * -8);
			launcher.transform.localRotation = Quaternion.Euler(15, 0, 0);
			launcher.missile = missile;
			launcher.Owner = info.gameObject;
			launcher.NumBullet = 1;
			launcher.fireRate = bomb ? 0.4f : 0.2f;
			launcher.Seeker = true;
			launcher.timetolock = 0.1f;
			launcher.SoundGun = new AudioClip[] { Kit.Clip(bomb ? "missile" : "machinegun") };
		}
		Kit.Prefab(info.gameObject);
		return info;
	}

	/// <summary>The aid's shot: a guided missile that hits one target (Damage) or blasts around it (Bomb).</summary>
	static GameObject Missile(bool bomb)
	{
		MoverMissile m = Kit.Add<MoverMissile>(bomb ? "Bomb" : "Shell", null);
		m.LifeTime = 4;
		m.Speed = 40;
		m.SpeedMax = 40;
		SphereCollider sc = m.gameObject.AddComponent<SphereCollider>();
		sc.isTrigger = true;
		sc.radius = 1;
		if (bomb)
		{
			Bomb b = m.gameObject.AddComponent<Bomb>();
			b.isUseAssist = true;
			b.Damage = 300;
			b.ParticleHit = Hit();
			b.HitTagLists = new string[] { "Enemy" };
			b.soundHit = Kit.Clip("blast");
		}
		else
		{
			m.gameObject.AddComponent<Damage>();
		}
		return Kit.Prefab(m.gameObject);
	}

	/// <summary>A clip whose event at its end sends `function` to the animation's object.</summary>
	public static AnimationClip EventClip(string name, float length, string function)
	{
		AnimationClip clip = new AnimationClip(name, length);
		AnimationEvent e = new AnimationEvent();
		e.time = length;
		e.functionName = function;
		clip.AddEvent(e);
		return clip;
	}
}
