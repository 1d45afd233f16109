using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's own classes (issue 5), driven through the Init scene as the player runs it.
public class GameClassTests
{
	static string TempDir()
	{
		string dir = Path.Combine(Path.GetTempPath(), "gameclass-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	[Fact]
	public void InitSeedsANewSaveOnceAndLoadsItBack()
	{
		string dir = TempDir();
		new GamePlayer(dir).Start("Init");
		Assert.True(File.Exists(Path.Combine(dir, "GameData.s")));
		PlayerData data = DataManager.GetData();
		Assert.Equal(1000, data.coin);
		Assert.Equal(1, data.timeLine);
		Assert.Equal(500, BodyManager.GetBody(BodyType.AmmoCount).value);
		Assert.Equal(WeaponType.Mp40, WeaponManager.GetUseWeapon(0).weaponType);
		Assert.Single(data.weapons, w => w.useIndex == 0);
		Assert.Equal(3, PropManager.GetProp(PropType.Blood).count);
		Assert.True(data.levels[0].levelDatas[0].isUnlock);
		Assert.False(data.levels[0].levelDatas[1].isUnlock);
		int weapons = data.weapons.Count;

		data.coin = 4321;
		WeaponManager.GetUseWeapon(0).damage = 77;
		DataManager.SaveData();
		new GamePlayer(dir).Start("Init");
		data = DataManager.GetData();
		Assert.Equal(4321, data.coin);
		Assert.Equal(77, WeaponManager.GetUseWeapon(0).damage);
		Assert.Equal(weapons, data.weapons.Count);
		Assert.Equal(5, data.levels[3].levelDatas.Count);
	}

	[Fact]
	public void ASaveWithAnotherKeyIsIgnored()
	{
		string dir = TempDir();
		new GamePlayer(dir).Start("Init");
		string file = Path.Combine(dir, "GameData.s");
		string xml = File.ReadAllText(file);
		File.WriteAllText(file, xml.Replace("<key>test</key>", "<key>old</key>").Replace("<coin>1000</coin>", "<coin>7</coin>"));

		new GamePlayer(dir).Start("Init");
		Assert.Equal(1000, DataManager.GetData().coin);
		Assert.Contains("<key>test</key>", File.ReadAllText(file));
	}

	[Fact]
	public void TheLauncherFiresOncePerFireRateWithTheEquippedDamage()
	{
		new GamePlayer(TempDir()).Start("Init");
		Weapon weapon = WeaponManager.GetUseWeapon(0);
		weapon.damage = 123;
		GameObject gun = (GameObject)UnityEngine.Object.Instantiate(WeaponManager.GetWeaponPrefab(WeaponType.Mp40));
		gun.GetComponent<WeaponInfo>().tempWeapon = weapon;
		WeaponLauncher launcher = gun.GetComponentInChildren<WeaponLauncher>();
		Engine.Frame();

		int shots = 0;
		launcher.Shoot(() => shots++);
		Bullets bullet = (Bullets)UnityEngine.Object.FindObjectOfType(typeof(Bullets));
		Assert.Equal(123, bullet.Damage);
		launcher.Shoot(() => shots++);
		Assert.Equal(1, shots);
		Assert.Equal(0, launcher.AmmoIn);

		Engine.Run(launcher.fireRate + 0.1f);
		Assert.Equal(1, launcher.AmmoIn);
		launcher.Shoot(() => shots++);
		Assert.Equal(2, shots);
	}

	[Fact]
	public void NoiseVariesSmoothly()
	{
		new GamePlayer(TempDir());
		FractalNoise noise = new FractalNoise(1.27f, 2.04f, 8.36f);
		Vector3 last = SmoothRandom.GetVector3(20);
		float f = noise.HybridMultifractal(0, 15.73f, 0.58f), lo = f, hi = f, moved = 0;
		for (int i = 1; i <= 200; i++)
		{
			float next = noise.HybridMultifractal(i * 0.01f, 15.73f, 0.58f);
			Assert.True(Math.Abs(next - f) < 0.1f);
			f = next;
			lo = Math.Min(lo, f);
			hi = Math.Max(hi, f);

			Engine.Frame();
			Vector3 v = SmoothRandom.GetVector3(20);
			Assert.True(Vector3.Distance(v, last) < 0.1f);
			moved += Vector3.Distance(v, last);
			last = v;
		}
		Assert.True(hi - lo > 0.1f);
		Assert.True(moved > 0.1f);
	}
}
