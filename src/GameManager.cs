/*
 * Holds one match's state: score, player health, the active weapon's shooter and the boss object.
 * Static methods expose it through one static instance, so other scripts need no reference, but
 * they work only after some GameManager's Awake has set that instance. Awake sets the health and
 * ammo caps from body data. Start enables the player position and spawner for GameConst.LevelNum,
 * resets score and timer and creates the main weapon. Update calls the shooter while the shoot
 * flag is set, and turns health at or below zero into Dead, which uses a Rebirth prop or ends the
 * game.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public int Score;
    public int Hp;
    public int Hpmax;
    public int EnemyMax;
    public AudioClip soundChangeWeapon;
    public Transform bossShowPosition;
    public SoldierDied soldierPrefab;
    public GameObject endlessEnemy;
    public static int bulletCountMax;
    private float damageMult = 1;
    public PlayerPosition[] playerPosition;
    public SpawnManager[] spawnManager;
    bool playing;
    bool isShoot;
    bool isAssisting;
    GameObject goBoss;
    GunShooter gunShooter;
    private float useTime;
    static GameManager instance;
    void Awake()
    {
        // The object survives scene loads, which is why the menus destroy it before loading a new
        // level.
        DontDestroyOnLoad(transform.gameObject);
        // The last Awake to run becomes the instance; the manager kept from the level before goes.
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
        SystemManager.ChangeSoundValue(DataManager.GetData().soundValue);
        Hpmax = BodyManager.GetBody(BodyType.HP).value;
        Hp = Hpmax;
        bulletCountMax = BodyManager.GetBody(BodyType.AmmoCount).value;
    }

    void Start()
    {
        // InitData runs in Start, after Awake has set instance, because it reads
        // instance.bossShowPosition.
        InitData();
        playing = true;
        Score = 0;
        // useTime holds the start time until IGameEnd replaces it with the elapsed seconds. For
        // example, a start at 12.5 and an end at 100.0 leave 87.5, which GetUseTime returns as 87.
        useTime = Time.time;
        CreateWeapon();
    }

    void Update()
    {
        if (playing)
        {
            // GameOver pauses the game and so clears playing, which stops Dead from being called
            // again every frame while health stays at zero.
            if (Hp <= 0)
            {
                Dead();
            }

            // This clamps overshoot from AddHP: with Hpmax 100 and Hp 70, AddHP gives 120, which
            // is cut back to 100 on the next frame.
            if (Hp > Hpmax)
            {
                Hp = Hpmax;
            }
        }
        if (isShoot)
        {
            gunShooter.Shoot();
        }
    }

    //=================================================================================================INIT	
    private void InitData()
    {
        // Only the position whose index equals LevelNum stays active. It is turned to face the
        // world origin at its own height, so it looks level toward the centre.
        for (int i = 0; i < playerPosition.Length; i ++)
        {
            if (i == GameConst.LevelNum)
            {
                playerPosition[i].gameObject.SetActive(true);
                playerPosition[i].transform.LookAt(new Vector3(0, playerPosition[i].transform.position.y, 0));
            }
            else
            {
                playerPosition[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < spawnManager.Length; i++)
        {
            // On the boss level every spawner starts off, and BossShowFinish enables the
            // boss-level spawner once the boss intro reports it has finished.
            if (GameConst.LevelNum == GameConst.BossLevel)
            {
                spawnManager[i].gameObject.SetActive(false);
            }
            else
            {
                spawnManager[i].gameObject.SetActive(i == GameConst.LevelNum);
            }
        }

        if (GameConst.LevelNum == GameConst.BossLevel)
        {
            BossManager.CreateBossShow(instance.bossShowPosition, new BossShow.OnFinish(BossShowFinish));
        }
    }

    private void BossShowFinish()
    {
        spawnManager[GameConst.BossLevel].gameObject.SetActive(true);
    }
    private void CreateWeapon()
    {
        List<Weapon> weapons = DataManager.GetData().weapons;
        for (int i = 0; i < weapons.Count; i++)
        {
            // Only weapons with the main use index get a shooter. If several match, the last one
            // created becomes gunShooter; if none match, gunShooter stays unset.
            if (weapons[i].useIndex == GameConst.USE_INDEX_MAIN)
            {
                GameObject go = WeaponManager.CreateWeapon(weapons[i], playerPosition[GameConst.LevelNum].WeaponParent);
                WeaponInfo weaponInfo = go.GetComponent<WeaponInfo>();
                weaponInfo.tempWeapon = weapons[i];
                GunShooter shooter = go.GetComponent<GunShooter>();
                shooter.Init(weapons[i]);
                gunShooter = shooter;
            }
        }
    }

    //================================================================================================CONTROL

    public static void StartShoot()
    {
        instance.isShoot = true;
    }

    public static void StopShoot()
    {
        instance.isShoot = false;
    }

    public static void UseProp(Prop prop)
    {
        PropManager.UseProp(prop);
    }

    public static void UseAssist(Aid aid)
    {
        // Only one aid runs at a time. ApplyDamage ignores hits until the finish callback clears
        // the flag, so the flag is set only when an aid is in stock to fly.
        if (!instance.isAssisting && aid.count > 0)
        {
            instance.isAssisting = true;
            AidManager.UseAid(aid, instance.playerPosition[GameConst.LevelNum].AssistParent, new AidHandler.OnFinish(instance.AssistFinish));
        }
    }

    void AssistFinish()
    {
        instance.isAssisting = false;
    }

    public static void BuyBullet()
    {
        // Ammo is added only once coins reach the price, and the purchase itself is left to
        // ShopManager.BuyBullet.
        if (DataManager.GetData().coin >= GameConst.BUY_BULLET_PRICE)
        {
            instance.gunShooter.bulletCount += GameConst.BUY_BULLET_COUNT;
            ShopManager.BuyBullet();
        }
    }
    //==============================================================================================Game Logic

    void Dead()
    {
        Prop prop = PropManager.GetProp(PropType.Rebirth);
        // Revival needs a Rebirth prop that is equipped and in stock.
        if (prop.useIndex != GameConst.USE_INDEX_NULL && prop.count > 0 )
        {
            UseProp(prop);
        }
        else
        {
            GameOver();
        }
    }

    public static void GameReset()
    {
        instance.Hp = instance.Hpmax;
		PanelGame.GameReset();
        GamePause(false);
    }

    void GameOver()
    {
        GamePause(true);
        PanelGame.GetInstance().ShowLose();
    }

    public static void GameEnd()
    {
        // The coroutine runs on the instance. WaitForSeconds counts scaled time, so the two-second
        // delay would not end while timeScale is 0.
        instance.StartCoroutine(instance.IGameEnd());
    }

    IEnumerator IGameEnd()
    {
        yield return new WaitForSeconds(2);
        LevelManager.OpenNextLevel(GameConst.curLevelData);
        instance.useTime = Time.time - instance.useTime;
        GamePause(true);
        PanelGame.GetInstance().ShowWin();
    }

    public static void GamePause(bool isPause)
    {
        instance.playing = !isPause;
        // timeScale 0 halts scaled time, physics and timed waits, and 1 restores normal speed.
        Time.timeScale = isPause ? 0 : 1;
    }

    public static void SoidierDied()
    {
        // Hides every gun under the current weapon parent and sets timeScale back to 1 so the
        // death sequence can play even after a pause. It then spawns the soldier, whose finish
        // callback loads the main scene; without a soldierPrefab no scene change follows.
        GunShooter gun = instance.playerPosition[GameConst.LevelNum].WeaponParent.GetComponentInChildren<GunShooter>();

        if (gun != null)
        {
            for (int i = 0; i < gun.Guns.Length; i++)
            {
                gun.Guns[i].SetActive(false);
            }
        }
        Time.timeScale = 1;

        if (instance.soldierPrefab != null)
        {
            GameObject go = CreateObj.Create(instance.soldierPrefab.gameObject, instance.playerPosition[GameConst.LevelNum].SoldierParent);
            SoldierDied soldier = go.GetComponent<SoldierDied>();
            soldier.Init(new SoldierDied.OnFinish(instance.SoldierDiedFinish));
        }
    }

    void SoldierDiedFinish()
    {
        LevelManager.ChangeLevel(GameConst.SCENE_MAIN);
    }

    //get
    public static GameObject GetEndlessEnemy()
    {
        return instance.endlessEnemy;
    }

    public static int GetScore()
    {
        return instance.Score;
    }

    public static int GetEnemyCount()
    {
        return instance.spawnManager[GameConst.LevelNum].SpawnCount;
    }

    public static int GetUseTime()
    {
        return (int)instance.useTime;
    }

    public static float GetHp()
    {
        // This is health as a fraction: Hp 30 of 120 gives 0.25. A single large hit can push Hp
        // below zero, so Hp -15 of 120 gives -0.125.
        return ((float)instance.Hp) / instance.Hpmax;
    }

    public static int GetCurBulletCount()
    {
        return instance.gunShooter.bulletCount;
    }

    public static float GetDamageMult()
    {
        return instance.damageMult;
    }

    //set
    public static void SetEnemyCount()
    {
        // CurCount is lowered here and shown by GetCurEnemyCount as "current/total"; for example,
        // 7 and 20 give "7/20".
        instance.spawnManager[GameConst.LevelNum].CurCount--;
    }
    //get
    public static string GetCurEnemyCount()
    {
        int CurCount = instance.spawnManager[GameConst.LevelNum].CurCount;
        int SpawnCount = instance.spawnManager[GameConst.LevelNum].SpawnCount;
        return CurCount + "/"+SpawnCount;
    }

    public static float GetBossHP()
    {
        if (instance.goBoss != null)
        {
            Status status = instance.goBoss.GetComponent<Status>();
            return ((float)status.Hp) / status.Hpmax;
        }
        // -1 means no boss has been registered; otherwise the result is the boss's health
        // fraction.
        return -1;
    }

    public static void SetBossGameObject(GameObject go)
    {
        instance.goBoss = go;
    }

    void SetDamageMult(float mult)
    {
        damageMult = mult;
    }

    public static void AddHP()
    {
        // Integer division halves Hpmax, so Hpmax 101 adds 50. Update clamps any overshoot later.
        instance.Hp += instance.Hpmax / 2;
    }

    public static void ApplyDamage(float damage, bool isBossAttack)
    {
        // Hits are ignored while an aid runs and once health is gone.
        if(!instance.isAssisting)
        {
			if(instance.Hp <= 0) return;
			
            SelfDamageView sdv = instance.gunShooter.gameObject.GetComponent<SelfDamageView>();
            if (sdv != null) sdv.Damage(isBossAttack);
            
            // The cast truncates the damage, so 2.9 removes 2 points and any hit below 1 removes
            // nothing.
            instance.Hp -= (int)damage;
        }
    }
	
	public void AddScore(int score){
		Score += score;
	}
}
