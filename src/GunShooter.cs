/*
 * Fires its guns in rotation, one WeaponLauncher per entry in Guns, and keeps the ammo count that
 * each launcher's shot callback lowers. Awake caches the components by index, so Guns must be
 * filled before Awake runs.
 */
using UnityEngine;

public class GunShooter : MonoBehaviour
{
    public WeaponType gunType;
    public GameObject[] Guns;
    public int bulletCount;
    public int bulletCountMax;
    bool Shooting;
    int loopGun;
    int lastindex = -1;
    bool isReload;

    LightningBolt[] lightningBolt;
    WeaponLauncher[] weaponLauncher;
    void Awake()
    {
        weaponLauncher = new WeaponLauncher[Guns.Length];
        lightningBolt = new LightningBolt[Guns.Length];
        for (int i = 0; i < Guns.Length; i++)
        {
            weaponLauncher[i] = Guns[i].gameObject.GetComponent<WeaponLauncher>();
            lightningBolt[i] = Guns[i].gameObject.GetComponent<LightningBolt>();
        }
    }

    public void Init(Weapon weapon)
    {
        bulletCount = BodyManager.GetBody(BodyType.AmmoCount).value;
    }

    public void Shoot()
    {
        // With no ammo left, no launcher is triggered and the rotation does not advance.
        if (bulletCount <= 0) return;

        if (loopGun >= Guns.Length)
        {
            loopGun = 0;
            lastindex = -1;
        }

        // A launcher is triggered only when loopGun differs from the last fired index (none at
        // first and after each round). loopGun moves on only while that launcher has AmmoIn of at
        // least 1.
        if (lastindex != loopGun)
        {
            lastindex = loopGun;
            weaponLauncher[loopGun].Shoot(new WeaponLauncher.OnShoot(OnShoot));
        }

        // With two guns: the first call fires 0 and, if its AmmoIn is at least 1, moves to 1. The
        // next call fires 1 and moves to 2, and the call after that wraps to 0 and fires it again.
        // While AmmoIn stays below 1, loopGun holds and that gun is not triggered again.
        if (weaponLauncher[lastindex].AmmoIn >= 1)
        {
            loopGun += 1;
        }
    }

    public void ChangeWeaponDown(WeaponLauncher.OnChangeWeapon ocw)
    {
        weaponLauncher[loopGun].ChangeWeaponDown(ocw);
    }

    public void ChangeWeaponUp(WeaponLauncher.OnChangeWeapon ocw)
    {
        weaponLauncher[loopGun].ChangeWeaponUp(ocw);
    }

    void OnShoot()
    {
        // Ammo drops once per launcher callback, not once per call to Shoot.
        bulletCount--;
    }
}
