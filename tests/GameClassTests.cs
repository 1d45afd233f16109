/*
 * Exercises game classes directly after loading Init. A launcher on an Mp40 copy fires once, then
 * refuses until fireRate has passed. Its bullet carries the damage of the weapon set as
 * tempWeapon. Fractal noise and SmoothRandom are stepped finely to check they move in small steps
 * but still vary.
 */
using System;
using UnityEngine;
using Xunit;

// The game's own classes, driven through the Init scene as the player runs it.
public class GameClassTests : PlayerTest
{
	[Fact]
	public void TheLauncherFiresOncePerFireRateWithTheEquippedDamage()
	{
		player.Start("Init");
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
		// The second Shoot in the same frame finds no round loaded, so shots stays 1 and AmmoIn 0.
		launcher.Shoot(() => shots++);
		Assert.Equal(1, shots);
		Assert.Equal(0, launcher.AmmoIn);

		// Waiting fireRate plus 0.1 s reloads one round.
		Engine.Run(launcher.fireRate + 0.1f);
		Assert.Equal(1, launcher.AmmoIn);
		launcher.Shoot(() => shots++);
		Assert.Equal(2, shots);
		// A weapon with a single gun fires it again on each refill.
		GameObject prefab = WeaponManager.GetWeaponPrefab(WeaponType.Mp40);
		GunShooter single = prefab.GetComponent<GunShooter>();
		// The prefab itself is trimmed to one gun before the copy below is made from it.
		single.Guns = new GameObject[] { single.Guns[0] };
		single = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<GunShooter>();
		single.bulletCount = 10;
		for (int i = 0; i < 20; i++)
		{
			single.Shoot();
			Engine.Frame();
		}
		// Ten bullets ending at 0 to 7 means at least 3 were fired over the 20 frames.
		Assert.InRange(single.bulletCount, 0, 7);
	}

	[Fact]
	public void NoiseVariesSmoothly()
	{
		FractalNoise noise = new FractalNoise(1.27f, 2.04f, 8.36f);
		Vector3 last = SmoothRandom.GetVector3(20);
		float f = noise.HybridMultifractal(0, 15.73f, 0.58f), lo = f, hi = f, moved = 0;
		for (int i = 1; i <= 200; i++)
		{
			// Inputs step 0.01 over 200 steps; each step must move under 0.1, while the whole run
			// must spread over 0.1.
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
