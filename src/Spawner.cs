/*
 * Spawns a prefab near this object, either on its own timer or when another script calls Spawn,
 * and drops it onto whatever collider a downward ray finds. The spawned object's health and damage
 * come from the current level data. An optional particle effect is placed at the same point and
 * destroyed after three seconds. A callback passed to Spawn runs once after that spawn.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	public					GameObject				ObjectSpawn;
	public					GameObject				ParticleSpawn;
	public					float					TimeSpawn = 3;
	public	bool			Enabled = true;
	/// <summary>
	/// Time of the last timed spawn; Start sets it, so the first timed spawn waits TimeSpawn
	/// seconds.
	/// </summary>
	private					float					timetemp;
	public int SpawnedMax;
	private int SpawnedCount;
	public int SpawnAreaSize;
	public GameObject TerrainObj;
	public bool AutoSpawn;
	
	// Use this for initialization
	void Start () {
		// The spawner's own mesh is hidden while the game runs.
		if(renderer){
			renderer.enabled = false;
		}
		timetemp = Time.time;
		if (GameConst.isEndlessGame) {
			// In endless games the configured prefab is replaced by the one GameManager supplies.
			ObjectSpawn = GameManager.GetEndlessEnemy();
		}
	}

	public delegate void OnSpawnFinish();
	OnSpawnFinish onSpawnFinish;

	public void Reset(){
	}
	
	// Update is called once per frame
	void Update () {
		// With TimeSpawn 3 and Start at t=0, spawns happen after t=3, then three seconds after
		// each previous one, up to SpawnedMax times. The count rises even when Enabled is false
		// and nothing appears.
		if(AutoSpawn && SpawnedCount<SpawnedMax && Time.time  > timetemp + TimeSpawn) {
			timetemp = Time.time;
			SpawnedCount++;
			Spawn();
		}
	}

	public void Spawn(OnSpawnFinish osf = null)
	{
		onSpawnFinish = osf;
		if(Enabled)
		{
			// Integer Random.Range excludes its maximum, so with SpawnAreaSize 5 the X and Z
			// offsets run from -5 to 4.
			RaycastHit hit = PositionOnTerrain( transform.position + new Vector3( Random.Range(-SpawnAreaSize, SpawnAreaSize), 0f, Random.Range(-SpawnAreaSize, SpawnAreaSize) ) );
			if (ObjectSpawn) {
				GameObject sp = Instantiate(ObjectSpawn, hit.point, Quaternion.identity) as GameObject;
				Status status = sp.GetComponent<Status>();
				// The prefab must carry a Status component.
				status.Hp = GameConst.curLevelData.hp;
				if (status.modelType == ModelType.Enemy) {
					Enemys temp = sp.GetComponent<Enemys>();
					temp.AItypes = AItype.Attacker;
					temp.AttackDamage = GameConst.curLevelData.damage;
					if(GameConst.curLevelData.levelNum == GameConst.BossLevel) {
						// On the boss level, enemy stats come from the level tables at column
						// levelNum-1.
						status.Hp = GameConst.LEVELDATA_HP[GameConst.curLevelData.levelIndex, GameConst.curLevelData.levelNum-1];
						temp.AttackDamage = GameConst.LEVELDATA_DAMAGE[GameConst.curLevelData.levelIndex, GameConst.curLevelData.levelNum-1];
					}
				} else if(status.modelType == ModelType.Boss) {
					GameManager.SetBossGameObject(sp);
					Boss temp = sp.GetComponent<Boss>();
					temp.AttackDamage = GameConst.curLevelData.damage;
				}
				
			}

			
			if(ParticleSpawn){
				GameObject obj = Instantiate(ParticleSpawn, hit.point, Quaternion.identity)as GameObject;
				obj.transform.forward = hit.normal;
				Destroy(obj,3f);
			}

			#region on spawn finish
			// Cleared after the call so a later Spawn without a callback does not run it again.
			if(onSpawnFinish != null) {
				onSpawnFinish();
				onSpawnFinish = null;
			}
			#endregion
		}
	}

	/// <summary>
	/// Returns a hit at the given point unless TerrainObj is set and a ray cast straight down from
	/// that point strikes a collider. In that case the real hit point and normal are returned.
	/// </summary>
	private RaycastHit PositionOnTerrain( Vector3 position ){
		RaycastHit hit = new RaycastHit();
		hit.point = position;

		if(TerrainObj){
			RaycastHit rch = new RaycastHit();
			if( Physics.Raycast( position , -Vector3.up , out rch ) ) {
				hit = rch;
			}
		}
		return hit;

	}
}
