using UnityEngine;

//Script providing functionality for bullets.
public class Bullets : MonoBehaviour

{
    //Prefabs with impact effects to instantiate
    public GameObject[] ParticleHit;
    /// <summary>
    /// Tags matched against ParticleHit by index; both arrays must be the same length or no effect
    /// spawns, and an unmatched tag falls back to ParticleHit[0].
    /// </summary>
    public string[] HitTagLists;
    public bool isEnemyBullet;
    //How long before the bullet will destroy Self
    public int LifeTime = 3;
    //How far the raycast should reach
    public int Raylength = 100;
    //Damage Caused By the Bullet
    public int Damage = 100;
    //How much force will the projectile hit objects
    public int ForceHit = 1000;

    void HitTarget(Collider collision)
    {
        DamageManager _target = collision.gameObject.GetComponent<DamageManager>();

        
        if (_target)
        {
            // The push passed on is always forward * 50, independent of ForceHit.
            _target.ApplyDamage(Damage, transform.forward * 50);
           
           
       }
    }

    public void Init(Weapon weapon)
    {
        Damage = weapon.damage;
    }

    void Start()
    {
        // Checks once before the first frame, so a target already within Raylength is hit at
        // spawn.
        RayShoot();
        Destroy(gameObject, LifeTime);
    }
    void Update()
    {
        RayShoot();
        //Orientates the bullet so its looks like the bullets  its flighs
        if (rigidbody)
            transform.forward = Vector3.Normalize(rigidbody.velocity);

    }





    //Sets off a particle effect at the point of the raycast impact
    void ParticleHitted(RaycastHit hit)
    {

        //Checks to see which tag has been hit  and instanciates linked particles
        if (ParticleHit.Length > 0 && HitTagLists.Length == ParticleHit.Length)
        {
            int prefabnum = 0;
            for (int i = 0; i < HitTagLists.Length; i++)
            {
                if (hit.collider.tag == HitTagLists[i])
                {
                    prefabnum = i;
                    break;
                }
            }

            GameObject _hitEffect = Instantiate(ParticleHit[prefabnum], hit.point, Quaternion.identity) as GameObject;
            _hitEffect.transform.forward = hit.normal;
            Destroy(_hitEffect, 1f);
        }
    }

    //Used as the heart for the impact raycast check
    void RayShoot()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, Raylength))
        {
            // Colliders tagged "Player" or sharing the bullet's own tag never stop the bullet.
            if (hit.collider && (hit.collider.tag != gameObject.tag) && hit.collider.tag != "Player")
            {
                ParticleHitted(hit);
                
            
             HitTarget(hit.collider);
          
                if (hit.rigidbody)
                {
                    float speed = rigidbody ? rigidbody.velocity.magnitude : 0f;
                    // Force grows with bullet speed, e.g. ForceHit 1000 at speed 50 gives 1050
                    // along forward.
                    hit.rigidbody.AddForceAtPosition((ForceHit + speed) * transform.forward, hit.point);
                }
            
                // Destroyed on the first valid hit, so one bullet damages at most one target.
                Destroy(gameObject);
            }
        }
    }
}
