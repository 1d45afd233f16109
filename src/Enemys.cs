/*
 * Drives one enemy each frame by picking a destination, turning toward it and pushing the
 * CharacterMotor forward until within AttackDistance. Update first lets AIState choose the
 * destination: the player's position when a Target was found at Start, otherwise random points
 * around the enemy. When the enemy is close, or barely moved since last frame, and the target is
 * horizontally within range, a cooldown gates an attack. Remote enemies fire a delayed bullet,
 * explosion enemies damage themselves, and every type plays the attack clip and starts
 * MeleeDamage, which hits non-Enemy colliders in a forward cone.
 */
using UnityEngine;
using System.Collections;

//to control enemy's ai
public class Enemys : MonoBehaviour
{
    public Transform Target;
    public Vector3 PositionTarget;
    public GameObject Model;
    public AItype AItypes;
    public EnemyType enemyType;


    public GameObject BulletPrefab;
    public Transform BulletRoot;
    /// <summary>
    /// Countdown in frames, not seconds, until the wandering destination is re-rolled.
    /// </summary>
    private int aiTime;
    public float distance;
    public string TargetTag = "Player";
    public int Speed = 5;
    /// <summary>
    /// Half the side of the square around the enemy from which random destinations are drawn.
    /// </summary>
    public int reconLangth = 300;
    public float AttackDistance = 20;
    public float AttackTime = 1;
    public int AttackDamage = 2;
    /// <summary>
    /// Time of the last attack, or of Start before the first one, used as the cooldown base.
    /// </summary>
    private float attacktimetemp;
    /// <summary>
    /// Position at the end of the previous Update, used to tell how far the enemy moved in one
    /// frame.
    /// </summary>
    private Vector3 lastPos;

    public bool IsMoving;
    private CharacterMotor characterMotor;

    void Awake()
    {
        characterMotor = GetComponent<CharacterMotor>();
    }

    // Use this for initialization
    void Start()
    {
        attacktimetemp = Time.time;
        // Picks a point up to reconLangth away on x and z, keeping the current height, so the
        // enemy has a destination even without a target.
        PositionTarget = (transform.position + new Vector3(Random.Range(-reconLangth, reconLangth), 0, Random.Range(-reconLangth, reconLangth)));

        if (GameObject.FindWithTag(TargetTag))
        {
            Target = GameObject.FindGameObjectWithTag(TargetTag).gameObject.transform;
        }
        if (Target)
        {
            PositionTarget = Target.transform.position;
        }
        Model.animation.wrapMode = WrapMode.Loop;// play in a loop
        Model.animation.CrossFade("run");

    }
    void RandomDir()
    {
        PositionTarget = (transform.position + new Vector3(Random.Range(-reconLangth, reconLangth), 0, Random.Range(-reconLangth, reconLangth)));
    }
    /// <summary>
    /// Chooses this frame's destination, and has to run before the turning and distance checks in
    /// Update that read PositionTarget.
    /// </summary>
    void AIState()
    {
        if (AItypes == AItype.Recond)
        {
            aiTime--;
            if (aiTime <= 0)
            {
                if (!Target)
                {
                    RandomDir();
                }
                else
                {
                    // Integer Random.Range excludes its upper bound, so the roll is 0 to 9 and
                    // only 6 to 9 pass, a 4 in 10 chance.
                    if (Random.Range(0, 10) > 5)
                    {
                        PositionTarget = Target.transform.position;

                    }
                    else
                    {
                        RandomDir();
                    }
                }


                // Next re-roll comes after 50 to 299 frames.
                aiTime = Random.Range(50, 300);
            }
            if (!Target)
            {
                AItypes = AItype.Recond;
            }
            else
            {
                // Whenever a target exists, its position replaces the point just picked, every
                // frame.
                PositionTarget = Target.transform.position;
            }



        }
        else if (AItypes == AItype.Attacker)
        {
            // An Attacker whose target is gone falls back to Recond.
            if (!Target)
            {
                AItypes = AItype.Recond;
            }
            else
            {
                PositionTarget = Target.transform.position;

            }
        }
    }

    /// <summary>
    /// Waits length seconds, then damages everything inside AttackDistance that is not tagged Enemy
    /// and lies in front of the enemy.
    /// </summary>
    IEnumerator MeleeDamage(float length)
    {
        if (length > 0) yield return new WaitForSeconds(length);
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, AttackDistance);
        foreach (Collider hit in colliders)
        {
            if (!hit)
            {
                continue;
            }
            if (hit.collider.gameObject.tag != "Enemy")
            {


                Vector3 dir = (hit.transform.position - transform.position).normalized;
                float direction = Vector3.Dot(dir, transform.forward);
                // A dot product of at least 0.5 between normalized vectors means within 60 degrees
                // of the facing direction.
                if (direction >= 0.5f)
                {

                    Status status = hit.transform.gameObject.GetComponent<Status>();
                    if (status)
                    {
                        status.ApplyDamage(AttackDamage, transform.forward, false);

                    }
                    if (hit.rigidbody)
                    {
                        hit.rigidbody.AddForce(transform.forward * 500);
                    }

                }

            }
        }
    }
    void Update()
    {
        IsMoving = false;
        AIState();

        float movespeed = Vector3.Distance(transform.position, lastPos);
        // Flattening the destination to the enemy's own height keeps the turn to yaw only.
        PositionTarget.y = transform.position.y;
        Quaternion targetRotation = Quaternion.LookRotation(PositionTarget - transform.position);
        // Eases a fraction Time.deltaTime × 20 of the way each frame, about a third at 60 frames
        // per second.
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 20);
        distance = Vector3.Distance(PositionTarget, transform.position);
        if (distance > AttackDistance)
        {
            characterMotor.inputMoveDirection = transform.forward;

            IsMoving = true;
        }
        else
        {
            characterMotor.inputMoveDirection = Vector3.zero;
        }



        if (distance <= AttackDistance || movespeed < 0.1f)
        {
            if (Target)
            {
                Vector3 target = new Vector3(Target.transform.position.x, transform.position.y, Target.transform.position.z);
                // The attack still needs the target within AttackDistance on the horizontal plane,
                // so a stuck enemy far away does not attack.
                if (Vector3.Distance(target, transform.position) <= AttackDistance)
                {
                    // Attacks at most once per AttackTime seconds, and not before AttackTime after
                    // spawn.
                    if (Time.time >= attacktimetemp + AttackTime)
                    {

                        if (enemyType == EnemyType.Remote)
                        {
                            StartCoroutine(LaunchBullet());
                        }
                        else if (enemyType == EnemyType.Explosion)
                        {
                            Status s = this.gameObject.GetComponent<Status>();
                            // Explosion enemies apply their full Hp to themselves, then still play
                            // the attack, and their melee hit lands at once (the body goes this frame).
                            s.ApplyDamage(s.Hp, transform.forward, false);
                        }
                        Model.animation.CrossFade("attack0");

                        // Damage lands halfway through the attack clip (at once for an explosion).
                        StartCoroutine(MeleeDamage(enemyType == EnemyType.Explosion ? 0 : Model.animation.GetClip("attack0").length / 2));
                        // Restarts the cooldown from this attack.
                        attacktimetemp = Time.time;
                    }

                }
            }
        }
        lastPos = transform.position;

        // An enemy that fell below −300 is removed.
        if (transform.position.y < -300) //if dropped, then destory.
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// After half a second, spawns a bullet at BulletRoot and pushes it forward and slightly
    /// upward.
    /// </summary>
    IEnumerator LaunchBullet()
    {
        yield return new WaitForSeconds(0.5f);
        if (BulletPrefab != null)
        {
            GameObject bullet = CreateObj.Create(BulletPrefab, BulletRoot);
            // Local (0, 0.3, 1) × 10000 is (0, 3000, 10000), turned into world space by the
            // enemy's rotation.
            if (bullet.rigidbody)
                bullet.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 0.3f, 1) * 10000));
            Destroy(bullet, 2);
        }
    }
    /// <summary>
    /// Halves the motor's maximum forward speed once; the isSlow flag makes repeat calls do
    /// nothing, so 10 becomes 5 and stays 5.
    /// </summary>
    public void Slow()
    {
        if (characterMotor.movement.isSlow == false)
        {
            characterMotor.movement.isSlow = true;
            characterMotor.movement.maxForwardSpeed = characterMotor.movement.maxForwardSpeed / 2;
        }
    }

}
