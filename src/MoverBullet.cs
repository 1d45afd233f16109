/*
 * Pushes a bullet forward through its rigidbody each frame and destroys it after Lifetime seconds.
 */
using UnityEngine;

public class MoverBullet : MonoBehaviour
{
    public AudioClip[] Sounds;
    public int Lifetime;
    public bool Projectile;
    public float Speed = 80;
    public float SpeedMax = 80;
    public float SpeedMult = 1;

    void Start()
    {
        Destroy(gameObject, Lifetime);
    }

    void Update()
    {
        if (!Projectile)
        {
            // Velocity is added to every frame, so the bullet keeps speeding up; with Projectile
            // set, motion is left to physics.
            rigidbody.velocity += transform.forward * Time.deltaTime * Speed;
        }

        if (Speed < SpeedMax)
        {
            // Speed climbs by SpeedMult each frame until it reaches SpeedMax and can pass it by
            // less than one step.
            Speed += SpeedMult;
        }
    }
}
