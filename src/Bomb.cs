/*
 * Projectile that removes itself after LifeTime seconds, or on entering an enemy, bug body or
 * ground trigger, where it resizes its sphere collider, spawns a tag-matched hit effect, damages
 * any DamageManager it entered and plays a sound.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
	
	public GameObject[] ParticleHit;
	public int LifeTime = 3;
	public int Raylength = 100;
	public int Damage = 100;
	public int ForceHit = 1000;
	GameObject hitparticle;
	public string[] HitTagLists;
	SphereCollider sphereCollider;
	public bool isUseAssist;
	public AudioClip soundHit;

	void Start ()
	{
		sphereCollider = GetComponent<SphereCollider> ();
		Destroy (gameObject, LifeTime);
	}

	
	void OnTriggerEnter (Collider collider)
	{
		if (collider.tag == "Enemy" || collider.tag == "BugBody" || collider.tag == "Ground") {
			if (isUseAssist) {
				sphereCollider.radius = 5;
			} else {
				sphereCollider.radius = 1;
			}
			ParticleHitted (collider);
			HitTarget (collider);
			PlayHitSound ();
			// The short delay lets the enlarged radius reach the enemies around before removal;
			// each collider is hit once, as it enters.
			Destroy (gameObject, 0.05f);
		}	
	}
	void ParticleHitted (Collider collider)
	{
		// Tags and particles pair by index and must match in length; an unmatched tag falls back
		// to the first particle, and hitparticle limits the effect to one per bomb.
		if (ParticleHit.Length > 0 && hitparticle == null && HitTagLists.Length == ParticleHit.Length) {
			int i = 0;
			for (int j=0; j<HitTagLists.Length; j++) {
				if (collider.tag == HitTagLists [j]) {
					i = j;
					break;
				}
			}
			hitparticle = Instantiate (ParticleHit [i], transform.position, Quaternion.identity) as GameObject;	
			Destroy (hitparticle, 1f);
		}	
	}

	void HitTarget (Collider collision)
	{
		if (collision.gameObject.GetComponent<DamageManager> ()) {
			
			// The push passed to ApplyDamage is the bomb's forward scaled by 50.
			collision.gameObject.GetComponent<DamageManager> ().ApplyDamage (Damage, transform.forward * 50);
		}	
	}

	void PlayHitSound()
	{
		if( soundHit != null)
			AudioSource.PlayClipAtPoint(soundHit, transform.position);
	}
}
