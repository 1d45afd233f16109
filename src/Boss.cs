/*
 * Boss state machine run from Update: out of AttackDistance it walks toward the player, in range
 * it cycles idle, a random attack and idle again, each state setting nextStatus and a waitTime
 * counted from markTime. Health marks at 75, 50 and 25 percent of the starting Hp each force one
 * stun when found crossed in range, and Hp at or below zero switches to the dead state, after
 * which Update does nothing. Attack damage runs in a coroutine that a stun or death cancels.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour
{
	public EnemyType enemyType;
	public GameObject Model;
	public float IdleTime;
	public float AttackDistance;
	public int AttackDamage;
	private GameObject target;
	public GameObject BulletPrefab;
	public Transform[] BulletRoot;

	private int markIndex;
	private bool isDead;
	private float waitTime;
	private float markTime;
	
	float[] markBlood = null;

	BossStatus nextStatus;
	Status status;
	SoundHandler soundHandler;

	void Start ()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		status = GetComponent<Status> ();
		soundHandler = gameObject.GetComponent<SoundHandler>();

		// A starting Hp of 20000 gives marks 15000, 10000, 5000 and 0; Hp below 0 is caught as
		// death first, so the last mark never stuns.
		markBlood = new float[4];
		markBlood [0] = status.Hp * 0.75f;
		markBlood [1] = status.Hp * 0.50f;
		markBlood [2] = status.Hp * 0.25f;
		markBlood [3] = 0;
	}
	void Update ()
	{
		if (!isDead) {
						Status ();
				}	
	}

	void Status ()
	{
		if (status.Hp <= 0) {
			ChangeStatus (BossStatus.Died);
		} else {

			// The player's position is flattened to the boss's height so the boss only turns about
			// the vertical axis.
			Vector3 pos = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
			Quaternion targetRotation = Quaternion.LookRotation(pos - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 20);
			
			float distance = Vector3.Distance(pos, transform.position);
			// Move is re-entered every frame while out of range, which keeps resetting markTime.
			if (distance > AttackDistance) {
				ChangeStatus (BossStatus.Move);
			} else {
				// A mark crossed while out of range is only acted on once the boss is back in
				// range; BossStun then moves markIndex to the next mark.
				if (status.Hp < markBlood[markIndex]) {
					ChangeStatus(BossStatus.Stun);
				}
				// Move leaves waitTime at 0, so reaching range switches to Idle at once; Idle then
				// waits IdleTime before attacking.
				if (Time.time > markTime + waitTime) {
					ChangeStatus (nextStatus);
				}
			}
	}
	}

	IEnumerator MeleeDamage (float time)
	{
		// BossAttack passes a third of the chosen attack clip's length as this delay.
		yield return new WaitForSeconds(time);

		if(enemyType == EnemyType.Remote)
			LaunchBullet ();

		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, AttackDistance);
		foreach (Collider hit in colliders) {
			if (!hit)
				continue;
				
			if (hit.collider.gameObject.tag !="Enemy")
			{
				Vector3 dir = (hit.transform.position - transform.position).normalized;
				float direction = Vector3.Dot(dir, transform.forward);
				
				// A dot of at least 0.5 limits hits to colliders within 60 degrees of the boss's
				// forward.
				if (direction >= 0.5f) {
					if (hit.transform.gameObject.GetComponent<Status> ()) {
						
						hit.transform.gameObject.GetComponent<Status> ().ApplyDamage (AttackDamage, transform.forward,true);
					}
					if(hit.rigidbody)
						hit.rigidbody.AddForce(transform.forward*500);
				}
			}
		}
	}

	void LaunchBullet ()
	{
		if (BulletPrefab != null) {
			for (int i=0;i<BulletRoot.Length;i++){

				GameObject tempObj = Instantiate (BulletPrefab,BulletRoot [i].transform.position,BulletRoot [i].transform.rotation) as GameObject;
				if (tempObj.rigidbody) {
					// Each root fires one bullet pushed along forward tilted up by 0.3 in local
					// space, times 10000, and removed after 2 seconds.
					tempObj.rigidbody.AddForce (transform.TransformDirection (new Vector3(0, 0.3f, 1)) * 10000);
				}
				Destroy (tempObj, 2);
			}
		}	
	}

	void BossMove ()
	{	    
		GetComponent<CharacterMotor> ().inputMoveDirection = transform.forward;
		nextStatus = BossStatus.Idle;
		waitTime = 0;
		Model.animation.wrapMode = WrapMode.Loop;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_RUN);
	}

	void BossIdle ()
	{
		GetComponent<CharacterMotor> ().inputMoveDirection = Vector3.zero;
		nextStatus = BossStatus.Attack;
		waitTime = IdleTime;
		Model.animation.wrapMode = WrapMode.Loop;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_IDLE);
	}

	void BossAttack ()
	{
		string anim = GameConst.ANIM_ENEMY_ATTACKS[Random.Range(0, GameConst.ANIM_ENEMY_ATTACKS.Length)];
		nextStatus = BossStatus.Idle;
		waitTime = Model.animation.GetClip (anim).length;
		Model.animation.wrapMode = WrapMode.Once;
		Model.animation.CrossFade (anim);
		soundHandler.Play (SoundType.Attack);
		StartCoroutine (MeleeDamage (Model.animation.GetClip (anim).length/3));
	}

	void BossStun ()
	{
		// A stun can come straight from Move, so the walk is stopped here too.
		GetComponent<CharacterMotor> ().inputMoveDirection = Vector3.zero;
		// A stunned boss drops the attack it was in.
		StopAllCoroutines ();
		markIndex++;
		nextStatus = BossStatus.Idle;
		waitTime = Model.animation.GetClip (GameConst.ANIM_ENEMY_STUN).length;
		// A stun lasts the stun clip's length but never less than 5 seconds.
		if (waitTime < 5) {
					waitTime = 5;
		}
		Model.animation.wrapMode = WrapMode.Loop;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_STUN);
		soundHandler.Play (SoundType.Stun);
	}

	void BossDead ()
	{
		isDead = true;
		GetComponent<CharacterMotor> ().inputMoveDirection = Vector3.zero;
		StopAllCoroutines ();
		Model.animation.wrapMode = WrapMode.Once;
		Model.animation.CrossFade (GameConst.ANIM_ENEMY_DIED);
		soundHandler.Play (SoundType.Died);
	}

	void ChangeStatus (BossStatus bs)
	{
		markTime = Time.time;
		switch (bs) {
		case BossStatus.Move:
						BossMove ();
						break;
		case BossStatus.Idle:
						BossIdle ();
						break;
		case BossStatus.Attack:
						BossAttack ();
						break;
		case BossStatus.Stun:
						BossStun ();
						break;
		case BossStatus.Died:
						BossDead ();
						break;
		}
	}
}
