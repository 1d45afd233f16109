using UnityEngine;

/// <summary>
/// The hit of a projectile: damages what it touches and removes itself. Colliders
/// of Owner and of the projectile itself are spared.
/// </summary>
public class Damage : MonoBehaviour
{
	public GameObject Owner;
	public int damage = 100;
	bool hit;

	void OnTriggerStay (Collider other)
	{
		if (hit || IsUnder (other.transform, gameObject) || (Owner && IsUnder (other.transform, Owner))) return;
		hit = true;
		DamageManager dm = other.gameObject.GetComponent<DamageManager> ();
		if (dm != null) {
			dm.ApplyDamage (damage, transform.forward * 50);
		}
		Destroy (gameObject);
	}

	static bool IsUnder (Transform tf, GameObject root)
	{
		for (; tf != null; tf = tf.parent) {
			if (tf.gameObject == root) return true;
		}
		return false;
	}
}
