/*
 * Spawns enemies through every Spawner at fixed intervals while few enemies are alive, counting
 * each finished spawn through a callback. It ends the game through GameManager once the spawn
 * quota is reached and no Enemy-tagged object remains.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour {
    //已经产生的怪物数量
    public int spawnNum;
    //场景中拥有的怪物数量
    public int CurCount;
    //可以产生的怪物总数
    public int SpawnCount;
    //产生怪物的时间
    public int SpawnTime;

    //怪物列表
    public GameObject[] gos;
    public GameObject goBoss;

    //出怪点列表
    public Spawner[] SpawnList;


    bool isSpawn;

    bool isUpdate = false;

    float tempTime;

    void Awake() {
        if (GameConst.isEndlessGame) {
            // Endless mode sets a quota so large that the end check is effectively unreachable.
            SpawnCount = 99999;
        }
    }

    void Start() {
        isUpdate = true;
        isSpawn = true;
        tempTime = Time.time;
        CurCount = SpawnCount;
    }

    void Update() {
        if (isUpdate) {
            if (spawnNum >= SpawnCount) {
                isSpawn = false;
                gos = GameObject.FindGameObjectsWithTag("Enemy");
                if (gos.Length <= 0) {
                    isUpdate = false;
                    GameManager.GameEnd();
                }
            }
            if (isSpawn) {
                SpawnUpdate();
            }
        }
    }

    void SpawnUpdate() {
        if (Time.time >= tempTime + this.SpawnTime) {
            tempTime = Time.time;
            gos = GameObject.FindGameObjectsWithTag("Enemy");
            // A wave starts when ten or fewer Enemy objects exist, and each wave calls every
            // spawner once.
            if (gos.Length <= 10) {
                for (int i = 0; i < SpawnList.Length; i++) {
                    SpawnList[i].Spawn(SpawnFinish);
                }
            }
        }
    }

    void SpawnFinish() {
        spawnNum ++;
    }
}
