/*
 * On spawn, plays one random clip from Sounds if any are set, and pushes every rigidbody within
 * Radius away from this point with Force.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{

    public int Force;
    public int Radius;
    public AudioClip[] Sounds;

    //EXPLOSION START
    void Start()
    {
        
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, Radius);
        if (Sounds.Length > 0)
            AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], transform.position);
        foreach (Collider hit in colliders)
        {
            if (hit.rigidbody)
            {
                // An upwards modifier of 3 makes the push also lift objects.
                hit.rigidbody.AddExplosionForce(Force, explosionPos, Radius, 3.0f);
            }
        }
    }
}
