using System.Collections;
using UnityEngine;

/// <summary>
/// Fires the bullets of one gun, at most once per fireRate. The damage comes from the equipped
/// weapon (WeaponInfo.tempWeapon on the weapon object above the gun). A gun that also holds a
/// LightningBolt fires through the bolt instead of a bullet.
/// </summary>
public class WeaponLauncher : MonoBehaviour
{
	public delegate void OnShoot();
	public delegate void OnChangeWeapon();

	public GameObject bullet;
	public GameObject MuzzlePosition;
	public int noise;
	public float fireRate = 0.1f;
	public int ForceShoot;
	public int NumBullet = 1;
	public GameObject Flash;
	public Animation playerAnim;
	public AudioClip[] SoundGun;
	public int AmmoIn = 1;
	float nextFireTime;
	int timeFlash;
	OnChangeWeapon onChangeWeapon;

	void Update ()
	{
		// The round spent by a shot comes back once fireRate has passed since that shot.
		if (AmmoIn == 0 && Time.time >= nextFireTime) {
			AmmoIn = 1;
		}
		if (Flash) {
			if (timeFlash > 0) {
				timeFlash --;
			} else {
				Flash.SetActive (false);
			}
		}
	}

	/// <summary>
	/// The weapon data of the WeaponInfo on this object or the nearest one above it.
	/// </summary>
	Weapon GetWeapon ()
	{
		for (Transform tf = transform; tf != null; tf = tf.parent) {
			WeaponInfo info = tf.GetComponent<WeaponInfo> ();
			if (info != null && info.tempWeapon != null) {
				return info.tempWeapon;
			}
		}
		return null;
	}

	public void Shoot (OnShoot os)
	{
		if (AmmoIn <= 0) return;
		AmmoIn = 0;
		nextFireTime = Time.time + fireRate;
		Weapon weapon = GetWeapon ();
		PlayAnim (GameConst.ANIM_PLAYER_SHOOT);

		LightningBolt bolt = GetComponent<LightningBolt> ();
		if (bolt != null) {
			// The bolt plays its own sound and calls back only when its ray hits.
			if (weapon != null) bolt.Damage = weapon.damage;
			bolt.Shoot (new LightningBolt.OnShoot (os));
			return;
		}

		if (SoundGun != null && SoundGun.Length > 0) {
			AudioSource.PlayClipAtPoint (SoundGun [Random.Range (0, SoundGun.Length)], transform.position);
		}
		Vector3 pos = MuzzlePosition ? MuzzlePosition.transform.position : transform.position;
		for (int i = 0; i < NumBullet; i++) {
			// Spread is noise/200 per axis off the forward unit vector.
			Vector3 noize = new Vector3 (Random.Range (-noise, noise), Random.Range (-noise, noise), Random.Range (-noise, noise)) / 200;
			Vector3 direction = transform.TransformDirection (Vector3.forward + noize);
			if (bullet) {
				GameObject g = Instantiate (bullet, pos, Quaternion.LookRotation (direction)) as GameObject;
				Bullets b = g.GetComponent<Bullets> ();
				if (b != null && weapon != null) b.Init (weapon);
				if (g.rigidbody) g.rigidbody.AddForce (direction * ForceShoot);
			}
		}
		timeFlash = 1;
		if (Flash) Flash.SetActive (true);
		if (os != null) os ();
	}

	public void ChangeWeaponDown (OnChangeWeapon ocw)
	{
		onChangeWeapon = ocw;
		StartCoroutine (Changing (GameConst.ANIM_PLAYER_CHANGEWEAPON_DOWN));
	}

	public void ChangeWeaponUp (OnChangeWeapon ocw)
	{
		onChangeWeapon = ocw;
		StartCoroutine (Changing (GameConst.ANIM_PLAYER_CHANGEWEAPON_UP));
	}

	/// <summary>
	/// Plays the clip and calls back once it has ended.
	/// </summary>
	IEnumerator Changing (string clip)
	{
		yield return new WaitForSeconds (PlayAnim (clip));
		if (onChangeWeapon != null) {
			OnChangeWeapon ocw = onChangeWeapon;
			onChangeWeapon = null;
			ocw ();
		}
	}

	/// <summary>
	/// Plays a clip of playerAnim from its start and returns its length (0 without it).
	/// </summary>
	float PlayAnim (string clip)
	{
		if (playerAnim == null || playerAnim [clip] == null) return 0;
		playerAnim.Stop ();
		playerAnim.Play (clip);
		return playerAnim [clip].length;
	}
}
