/*
 * On first launch, which is detected by a timeLine of 0, StartGame builds the default save. That
 * save holds system settings, the two body stats, every weapon, every level with its missions,
 * props, aids and shop currency entries, plus a starting 1000 coin and 100 money. timeLine is then
 * set to 1 and the data is saved, so later calls skip the setup and only show the point label.
 * StartGame is static and reaches the label through the instance stored in Awake.
 */
using UnityEngine;

public class PanelInit : MonoBehaviour
{
	public UILabel labelPoint;

	private static PanelInit instance;

	private void Awake()
	{
		instance = this;
	}

	public static void StartGame()
	{
		if (DataManager.GetData().timeLine == 0)
		{
			InitSystemData();
			InitBodyData();
			InitWeaponData();
			InitLevelData();
			InitPropData();
			InitAidData();
			InitShop();
			DataManager.GetData().coin = 1000;
			DataManager.GetData().money = 100;
			DataManager.GetData().timeLine = 1;
			DataManager.SaveData();
		}
		instance.labelPoint.gameObject.SetActive(true);
	}

	public void OnButtonStart()
	{
		// This loads the main scene, which OnButtonBack also changes to.
		Application.LoadLevel(GameConst.SCENE_MAIN);
	}

	private static void InitSystemData()
	{
		DataManager.GetData().soundValue = 0.8f;
		DataManager.GetData().crosshairValue = 0.5f;
	}

	private static void InitBodyData()
	{
		// HP takes the main use index and ammo count the minor one, which is how the body and
		// player panels place them.
		Body hp = new Body(BodyType.HP, GameConst.TEXT_BODY_HP[GameConst.LANGUAGE_TYPE], GameConst.HP_ORIGIN_VALUE, GameConst.USE_INDEX_MAIN);
		Body ammoCount = new Body(BodyType.AmmoCount, GameConst.TEXT_BODY_AMMOCOUNT[GameConst.LANGUAGE_TYPE], GameConst.AMMOCOUNT_ORIGIN_VALUE, GameConst.USE_INDEX_MINOR);
		DataManager.GetData().bodys.Add(hp);
		DataManager.GetData().bodys.Add(ammoCount);
	}

	private static void InitWeaponData()
	{
		WeaponInfo[] allWeapon = WeaponManager.GetAllWeapon();
		for (int i = 0; i < allWeapon.Length; i++)
		{
			// Only the Mp40 starts unlocked and set as the main weapon.
			if (allWeapon[i].weaponType == WeaponType.Mp40)
			{
				allWeapon[i].Info2Weapon().isUnlock = true;
				allWeapon[i].Info2Weapon().useIndex = GameConst.USE_INDEX_MAIN;
			}
			DataManager.GetData().weapons.Add(allWeapon[i].Info2Weapon());
		}
	}

	private static void InitLevelData()
	{
		LevelInfo[] allLevel = LevelManager.GetAllLevel();
		for (int i = 0; i < allLevel.Length; i++)
		{
			// Each level gets one mission per entry along dimension 2 of the level tables, with
			// its text picked by LANGUAGE_TYPE. Only mission 0 of level 0 starts unlocked.
			for (int j = 0; j < GameConst.LEVELDATA_NAME.GetLength(2); j++)
			{
				LevelData levelData = new LevelData();
				levelData.info = GameConst.LEVELDATA_INFO[GameConst.LANGUAGE_TYPE, i, j];
				levelData.name = GameConst.LEVELDATA_NAME[GameConst.LANGUAGE_TYPE, i, j];
				levelData.coin = GameConst.LEVELDATA_COIN[i, j];
				levelData.money = GameConst.LEVELDATA_MONEY[i, j];
				levelData.damage = GameConst.LEVELDATA_DAMAGE[i, j];
				levelData.hp = GameConst.LEVELDATA_HP[i, j];
				levelData.levelIndex = i;
				levelData.levelNum = j;
				if (i == 0 && j == 0)
				{
					levelData.isUnlock = true;
				}
				allLevel[i].Info2Level().levelDatas.Add(levelData);
			}
			allLevel[i].index = i;
			// Of all the levels, only the first starts unlocked.
			if (i == 0)
			{
				allLevel[i].isUnlock = true;
			}
			DataManager.GetData().levels.Add(allLevel[i].Info2Level());
		}
	}

	private static void InitPropData()
	{
		PropInfo[] allProp = PropManager.GetAllProp();
		for (int i = 0; i < allProp.Length; i++)
		{
			// Rifle props start as the main item with a count of 3, and rebirth props as the minor
			// item with a count of 1. Other types keep their defaults.
			if (allProp[i].Info2Prop().propType == PropType.Rifle)
			{
				allProp[i].Info2Prop().useIndex = GameConst.USE_INDEX_MAIN;
				allProp[i].Info2Prop().count = 3;
			}
			else if (allProp[i].Info2Prop().propType == PropType.Rebirth)
			{
				allProp[i].Info2Prop().useIndex = GameConst.USE_INDEX_MINOR;
				allProp[i].Info2Prop().count = 1;
			}
			DataManager.GetData().props.Add(allProp[i].Info2Prop());
		}
	}

	private static void InitAidData()
	{
		AidInfo[] allAid = AidManager.GetAllAid();
		for (int i = 0; i < allAid.Length; i++)
		{
			// Medicine is the only aid marked in use at start, while every aid starts with a count
			// of 1.
			if (allAid[i].Info2Aid().aidType == AidType.Medicine)
			{
				allAid[i].Info2Aid().isUse = true;
			}
			allAid[i].Info2Aid().count = 1;
			DataManager.GetData().aids.Add(allAid[i].Info2Aid());
		}
	}

	private static void InitShop()
	{
		ShopPropInfo[] allShopCurrency = ShopManager.GetAllShopCurrency();
		for (int i = 0; i < allShopCurrency.Length; i++)
		{
			// Each currency entry is built with its position i.
			DataManager.GetData().shopCurrency.Add(allShopCurrency[i].Info2ShopProp(i));
		}
	}
}
