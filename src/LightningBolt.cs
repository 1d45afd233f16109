/*
 * Fires a hitscan shot from the screen centre and draws it as a noise-jittered particle bolt with
 * a light at each end. Shoot spends the single round, damages what it hits and runs its callback.
 * FixedUpdate re-arms the round once fireTime has passed since the last hit. Reload chains three
 * animation clips before its callback. Start must run before Shoot or Reset, because it builds the
 * particle array and finds the renderer.
 */
using System.Collections;
using UnityEngine;

public class LightningBolt : MonoBehaviour
{
	/* Variable define */
	public delegate void OnShoot();
	public delegate void OnReload();
	public GameObject[] ParticleHit;
	/* If tag not match any in arrayTag, it will use particleHit at 0 index */
	public string[] HitTagLists;
	public int LifeTime = 3;
	public int Raylength = 100;
	public float reloadTime;
	public Animation playerAnim;
	public int Damage = 100;
	public int ForceHit = 1000;
	public int zigs = 100;
	public float speed = 1f;
	public float scale = 1f;
	public AudioClip soundShoot;
	public AudioClip[] soundReload;
	public Transform start;
	public Light startLight;
	public Light endLight;
	public GameObject effect;
	public float fireTime = 0.5f;
	
	Perlin noise;
	float oneOverZigs;
	int AmmoIn;
	/// <summary>
	/// Set only when an armed shot hits. A miss leaves it unchanged, so the round can return on the
	/// next physics step.
	/// </summary>
	float nextFireTime;
	Particle[] particles;
	ParticleRenderer particleRenderer;	
	
	public OnShoot onShoot;
	public OnReload onReload;

	/* Function define */	
	void Start ()
	{
		nextFireTime = 0;
		// The step between particles as a fraction of the bolt, e.g. zigs 100 gives 0.01.
		oneOverZigs = 1f / zigs;
		 
		// Emits exactly zigs particles once with emission off, then keeps the array to reposition
		// on each shot.
		particleEmitter.emit = false;
		particleEmitter.Emit(zigs);
		particles = particleEmitter.particles;
		particleRenderer = gameObject.GetComponent<ParticleRenderer>();
		
		Reset();
	}
	
	void FixedUpdate ()
	{
		// With nextFireTime at 0, the first round is ready once game time passes fireTime.
		if (Time.time > (nextFireTime + fireTime))
		{
			AmmoIn = 1;
		}
	}
	
	public void Reset()
	{
		particleRenderer.enabled = false;
		particleEmitter.emit = false;
	}
	
	public void Shoot(OnShoot os)
	{
		Ray ray = Camera.main.ViewportPointToRay( new Vector3( 0.5f, 0.5f, 0.0f ) );
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 500))
		{
			ShowEffect (hit.point);		
		}
		
		if (AmmoIn > 0 )
		{
			AmmoIn = 0;
			onShoot = os;
			
			if (Physics.Raycast(ray, out hit, 500))
			{
				ShowEffect (hit.point);

				// Colliders sharing this object's tag get no hit particles, damage or sound, but
				// the callback still runs.
				if(hit.collider.tag != this.gameObject.tag)
				{
					ParticleHitted (hit);
					HitTarget(hit.collider);
					AudioSource.PlayClipAtPoint (soundShoot, transform.position);
				}
				if(onShoot != null) 
				{
					onShoot();
					onShoot = null;
				}
				
				
				nextFireTime = Time.time;
			}
			else
			{
				// On a miss with a round ready, the visuals are hidden and the round is still
				// spent.
				Reset();
			}
		}
	}
	
	public void Reload(OnReload or)
	{
		onReload = or;
		StartCoroutine(Reloading());
		
	}
	
	IEnumerator Reloading()
	{
		int soundIndex = 0;
		// Each step waits its clip's length. reload1 plays the first sound and reload2 the second,
		// so soundReload needs two entries.
		reloadTime = playerAnim["reload0"].length;
		playerAnim.Play("reload0");
		yield return new WaitForSeconds(reloadTime);
		
		reloadTime = playerAnim["reload1"].length;
		playerAnim.Play("reload1");
		AudioSource.PlayClipAtPoint (soundReload[soundIndex++], transform.position);
		yield return new WaitForSeconds(reloadTime);
		reloadTime = playerAnim["reload2"].length;
		playerAnim.Play("reload2");
		AudioSource.PlayClipAtPoint (soundReload[soundIndex], transform.position);
		yield return new WaitForSeconds(reloadTime);

		if(onReload != null) 
		{
			onReload();
			onReload = null;
		}
	}
	
	
	void ParticleHitted (RaycastHit hit)
	{ 
		// Effects run only when tags and prefabs pair up one to one, and an unmatched tag uses the
		// prefab at index 0.
		if(ParticleHit.Length > 0 && HitTagLists.Length == ParticleHit.Length)
		{
			int hitIndex = 0;
			for (int i = 0; i < HitTagLists.Length; i++)
			{
				if (hit.collider.tag == HitTagLists[i]) 
				{
					hitIndex = i;
					break;
				}
			}

			GameObject clone = Instantiate(ParticleHit[hitIndex], hit.point, Quaternion.identity) as GameObject;
			clone.transform.forward = hit.normal;
			Destroy(clone, 1f);
		}
	}
	
	void HitTarget (Collider collision)
	{
		// Only objects with a DamageManager take damage, with force equal to forward times 50.
		if(collision.gameObject.GetComponent<DamageManager>())
		{
			collision.gameObject.GetComponent<DamageManager>().ApplyDamage(this.Damage, transform.forward * 50);
		}
	}

	void ShowEffect (Vector3 targetPosition)
	{
		//turn particles on and position it between the hit and the guns eye blast position
				
		particleRenderer.enabled = true;
		particleEmitter.emit = true;
		
		//Adjust the number of particles so short bolts don't have a huge number of particles crowded along its short length
				
		float distance = Vector3.Distance(start.position, targetPosition);
		// Past 100 units, emission is set to 200; shorter bolts keep the earlier setting.
		if (distance > 100) {
			particleEmitter.minEmission = 200;	particleEmitter.maxEmission = 200;
		}
		
		if (noise == null) {
			noise = new Perlin();
		}
		float offset = Time.time * speed * 0.1365143f;
		float offset2 = Time.time * speed * 1.21688f;
		float offset3 = Time.time * speed * 2.5564f;
		
		//Generate the electricity arc effect along the line of the bolt using the noise system
						
		for(int i = 0; i < particles.Length; i++)
		{
			Vector3 pos = Vector3.Lerp(start.position, targetPosition, oneOverZigs*i);
			Vector3 noiseValue = new Vector3(noise.Noise(offset + pos.x, offset + pos.y, offset + pos.z),
											 noise.Noise(offset2 + pos.x, offset2 + pos.y, offset2 + pos.z),
											 noise.Noise(offset3 + pos.x, offset3 + pos.y, offset3 + pos.z));
			// Displacement grows along the bolt, so the first particle stays on the start point
			// and the last gets the full scale.
			pos = pos + noiseValue*scale*(i * oneOverZigs);
			particles[i].position = pos;
			particles[i].color = Color.white;
			particles[i].energy = 1.0f;
		}
		particleEmitter.particles = particles;
		
		//Turn on and position the light effect to the start and end positions of the bolt
						
		if (particleEmitter.particleCount >= 2) {
			if (startLight) startLight.transform.position = particles[0].position;
			if (endLight) endLight.transform.position = particles[particles.Length - 1].position;
		}
	}
}
