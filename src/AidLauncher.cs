/*
 * Fires volleys of a prefab from this object or a muzzle point, with optional aim lock on tagged
 * objects. Update refills the single shot once Time.time passes nextFireTime, and from 2 to 3.6
 * seconds after Start it calls Shoot every frame, so firing runs on its own for that window. With
 * Seeker set, Update keeps the nearest tagged object in a forward cone and in range as target,
 * Shoot hands it to each spawned MoverMissile, and then the lock is cleared.
 */
using UnityEngine;

public class AidLauncher : MonoBehaviour
{
	public GameObject missile;
	public GameObject MuzzlePosition;
	public int noise;
	public float fireRate = 0.1f;
	public int bulletCountMax = 30;
	public GameObject Owner;
	float nextFireTime;
	public GameObject Flash;

	int timeFlash;
	public Animation playerAnim;
	public AudioClip[] SoundGun;
	public int ForceShoot;
	public int NumBullet;
	public bool Seeker;
	GameObject target;
	public float distanceLock = 200;
	bool locked;
	float timetolockcount;
	public float timetolock = 2;
	public string targettag = "Enemy";
	public float aimdirection = 0.8f;
	public int AmmoIn = 1;
	float shotTime;


	void Start ()
	{
		nextFireTime = 0f;
		timetolockcount = Time.time;
		shotTime = Time.time;
	} 

	void Update ()
	{
		// Shoot leaves nextFireTime at the shot time plus fireRate, so with 0.1 about 16 volleys
		// fit the 1.6 s window.
		if (Time.time > nextFireTime) {
			AmmoIn = 1;
		}	
		if (Seeker && GameObject.FindGameObjectsWithTag(targettag).Length > 0) {
			GameObject[] enemyList = GameObject.FindGameObjectsWithTag (targettag);
			int distanceTarget = int.MaxValue;
			for (int i=0; i<enemyList.Length; i++) {
				if (enemyList [i]) {
					Vector3 dirToTarget = (enemyList [i].transform.position - transform.position).normalized;
					float direction = Vector3.Dot (dirToTarget, transform.forward);
					
					if (direction >= aimdirection) {
						// A dot of at least 0.8 means within roughly 37 degrees of forward, and
						// candidates count only after timetolock seconds since the last unlock and
						// while no lock is held.
						if (timetolockcount + timetolock < Time.time &&  !locked) {
								
								
								float distancecal = Vector3.Distance (enemyList [i].transform.position, transform.position);
						
								// distanceTarget is truncated to int, so after a pick at 50.7 a
								// later candidate must be under 50 to replace it.
								if (distanceLock > distancecal && distanceTarget > distancecal) {
										distanceTarget = (int)distancecal;
										target = enemyList [i];
								}
						}
					} else {

					}
				}
				
			}
			if (target) {
					locked = true;
			
					float distancecal = Vector3.Distance (transform.position, target.transform.position);
			
					if (distancecal > distanceLock) {
							Unlock ();
					}
			
			}

		} 

		if (Flash) {
			// Shoot sets timeFlash to 1, so the flash stays on through the next Update and is
			// hidden on the one after.
			if (timeFlash > 0) {	
				timeFlash --;
			} else {
				Flash.SetActive (false);
			}
		}

		if (Time.time >= shotTime + 2 && Time.time <= shotTime + 3.6f) {
			Shoot ();
		}
	}
	void Unlock ()
	{
		locked = false;
		timetolockcount = Time.time;
		target = null;
	}
	public void Shoot ()
	{
		if (AmmoIn > 0) {
			AmmoIn = 0;
			nextFireTime = Time.time;	
			if (SoundGun.Length > 0) {
				AudioSource.PlayClipAtPoint (SoundGun [Random.Range(0,SoundGun.Length)], transform.position);
			}

			for (int i=0; i<NumBullet; i++) {
				Vector3 instantiatepos = transform.position;
				if (MuzzlePosition) {
						instantiatepos = MuzzlePosition.transform.position;
				}		
				Vector3 noize;
				// The int Range excludes its upper bound, so each axis gets -noise to noise-1 over
				// 200; noise 10 adds up to 0.05 of spread to forward.
				noize = new Vector3 (Random.Range (-noise, noise), Random.Range (-noise, noise), Random.Range (-noise, noise)) / 200;
				Vector3 force = transform.TransformDirection (Vector3.forward + noize);		
				Quaternion rot = transform.rotation;		
				if (missile) {
					GameObject g = Instantiate (missile, instantiatepos, rot) as GameObject;					
					if (g.GetComponent<MoverMissile>()) {
						g.GetComponent<MoverMissile>().target = target;
					}
					if (g.GetComponent<Damage>()) {
						g.GetComponent<Damage>().Owner = Owner;
					}
					if (g.rigidbody) {
						g.rigidbody.AddForce (force * ForceShoot);
					}
				}	
			}//end for
			timeFlash = 1;
			if (Flash) {
					Flash.SetActive (true);
			}

			Unlock ();
			nextFireTime += fireRate;
		}
	}
}
