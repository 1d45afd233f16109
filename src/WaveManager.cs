/*
 * Runs enemy waves across a set of Spawner objects. Every TimeSpawn seconds it asks each spawner
 * in turn to spawn. This continues while the number of live Enemy-tagged objects stays under
 * NumEnemyMaxInScene and the wave quota is not used up. When the quota is spent and no tagged
 * enemies remain, NextWave pauses spawning, advances the wave, resets the count and shows
 * messages. Spawning resumes after TimeBeforeStartWave plus two seconds.
 */
using UnityEngine;
using System.Collections;

public class WaveManager : MonoBehaviour {
	public					GameObject[]			SpawnerList;
	public					int						WaveNum;
	public					float					TimeSpawn = 3;
	public	int[]			NumEenemyWave;
	public					int						NumEnemyInWaveMax;
	public					int						NumEnemyMaxInScene = 5;
	public					float					TimeBeforeStartWave = 7f;
	private					int						NumEenemy;
	private					Spawner[]				spawner;
	private					float					timetemp;
	private					bool					spawnenable;
	
	
	
	// Use this for initialization
	void Start () {
		timetemp =  Time.time;
		spawnenable = true;
		// Waves start at 1, so NumEenemyWave[0] is never used as a quota.
		WaveNum = 1;
		
		spawner = new Spawner[SpawnerList.Length];
		for(int i = 0 ; i < SpawnerList.Length ; i++){
			spawner[i] = SpawnerList[i].gameObject.GetComponent<Spawner>();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(spawnenable){
			if(WaveNum < NumEenemyWave.Length){
				// Past the end of the array, the last quota that was set stays in force.
				NumEnemyInWaveMax = NumEenemyWave[WaveNum];
			}
			bool spawnOnTime = false;
			GameObject[] objects = GameObject.FindGameObjectsWithTag ("Enemy") ;
			
			// if num enemy spawned = numenemy in wave and no more enemy live
			if (NumEenemy >= NumEnemyInWaveMax && objects.Length <= 0 ){
				// NextWave clears spawnenable before its first yield, so later frames skip this
				// block and the coroutine starts only once per wave.
				StartCoroutine(NextWave());
			}
			
			if(Time.time > timetemp + TimeSpawn){
				spawnOnTime = true;
				timetemp = Time.time;
			}
			
			int NumEnemyCount = objects.Length;
			if(spawnOnTime){
				for(int i = 0 ; i < spawner.Length ; i++){
					
					// With a cap of 5, three live enemies and four spawners, only the first two
					// spawners fire this tick.
					if(NumEnemyCount < NumEnemyMaxInScene) {
						if(NumEenemy < NumEnemyInWaveMax) {
							spawner[i].Spawn();
							// count enemy spawned
							NumEenemy++;
							NumEnemyCount++;
						}
					}
					
				}
			}
			
				
		}
	}

	IEnumerator NextWave(){
		spawnenable = false;
		WaveNum++;
		if(WaveNum < NumEenemyWave.Length) {
			NumEnemyInWaveMax = NumEenemyWave[WaveNum];
		}
		for(int i = 0; i < spawner.Length ; i++){
			// Spawner.Reset has an empty body, so this loop changes no spawner state.
			spawner[i].Reset();
		}
		// reset enemy spawned
		NumEenemy = 0;
		
		if(FindObjectOfType(typeof(GameUI))) {
			(FindObjectOfType(typeof(GameUI)) as GameUI).ShowMessage("WAVE COMPLETE" , 4f);
		}
		yield return new WaitForSeconds( TimeBeforeStartWave );
		if(FindObjectOfType(typeof(GameUI))) {
			(FindObjectOfType(typeof(GameUI)) as GameUI).ShowMessage("NEXT WAVE" , 3f);
		}
		yield return new WaitForSeconds(2f);
		// enable spawn
		spawnenable = true;
	}
}
