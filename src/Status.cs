/*
 * Stores health for a player, enemy or boss and handles damage sent to it. Player damage is passed
 * straight to GameManager. Other types lose Hp, and on death they update the enemy count, add 10
 * score, and then either play the boss death animation or spawn an explosion before RootBody is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class Status : MonoBehaviour {
	public	ModelType		modelType;
	public			int		Hp 				= 100;
	public			int		Hpmax			= 100;
	public	GameObject	DeadbodyExplosion;
	public	GameObject	Oldbody;
	public	GameObject	RootBody;

	public AudioClip[] Hitsound;
	Vector3 velositydamage;

	void Start () {
		// An unset or too-small maximum is raised to the current Hp, so Hp 150 with Hpmax 100
		// gives Hpmax 150.
		if(Hpmax <=0 || Hpmax < Hp){
			Hpmax = Hp;
		}
	}

	void AfterDead() {
		if(FindObjectOfType(typeof(GameManager))){
			(FindObjectOfType(typeof(GameManager)) as GameManager).AddScore(10);
		}
	}
	
	// Send damage 
	public void ApplyDamage (float damage , Vector3 velosity, bool isBossAttack=false) {
		if( modelType == ModelType.Player ) {
			GameManager.ApplyDamage(damage, isBossAttack);
		}else{
			// Hits after death are ignored, so the death handling runs only once.
			if( Hp<=0 )
				return;

			// Damage is truncated, so 9.7 removes 9 Hp.
			Hp = Hp - (int)damage;

			if(Hp <= 0){
				GameManager.SetEnemyCount();
				AfterDead();
				if( modelType == ModelType.Boss ){
					StartCoroutine( DiedAnimation() );
				}else{
					ExplosionBody();
				}
			}
		}
	}

	IEnumerator DiedAnimation(){
		string animName = "died";
		Oldbody.animation.Play(animName);
		// Waits for the full clip length plus one second before removing the body.
		yield return new WaitForSeconds( Oldbody.animation.GetClip( animName ).length + 1f );
		Destroy( RootBody );
	}

	void ExplosionBody(){
		if(DeadbodyExplosion){
			GameObject obj = Instantiate(DeadbodyExplosion, Oldbody.transform.position , Oldbody.transform.rotation) as GameObject;
			Destroy(obj, 3f);		
		}
		
		Destroy(RootBody);
	}
	
}
