using System.Collections.Generic;

/// <summary>
/// Saved progress, written by DataManager through XmlSaver. Lists start empty and are filled by
/// PanelInit on a new save.
/// </summary>
public class PlayerData
{
	public int coin;
	public int money;
	public float soundValue;
	public float crosshairValue;
	/// <summary>
	/// 0 marks a new save that PanelInit still has to seed.
	/// </summary>
	public int timeLine;
	// Date of the last daily gift.
	public int TimeYear;
	public int TimeMonth;
	public int TimeDay;
	public List<Body> bodys = new List<Body>();
	public List<Weapon> weapons = new List<Weapon>();
	public List<Level> levels = new List<Level>();
	public List<Prop> props = new List<Prop>();
	public List<Aid> aids = new List<Aid>();
	public List<ShopProp> shopCurrency = new List<ShopProp>();
}

public class Body
{
	public BodyType bodyType;
	public string name;
	public int value;
	public int level;
	public int useIndex = GameConst.USE_INDEX_NULL;

	public Body()
	{
	}

	public Body(BodyType bodyType, string name, int value, int useIndex)
	{
		this.bodyType = bodyType;
		this.name = name;
		this.value = value;
		this.useIndex = useIndex;
	}
}

public class Weapon
{
	public WeaponType weaponType;
	public string name;
	public int damage;
	public int damageAdd;
	public int bulletCount;
	public int bulletCountAdd;
	public float reloadTime;
	public float reloadTimeAdd;
	public int buyMaxPrice;
	public int unlockPrice;
	public int[] upgradePrice;
	public int level;
	public bool isUnlock;
	/// <summary>
	/// 0 is the equipped main weapon; -1 is not equipped.
	/// </summary>
	public int useIndex = GameConst.USE_INDEX_NULL;
}

public class Level
{
	public int index;
	public bool isUnlock;
	public List<LevelData> levelDatas = new List<LevelData>();
}

/// <summary>
/// One mission of an area: levelIndex is the area, levelNum the mission in it.
/// </summary>
public class LevelData
{
	public string name;
	public string info;
	public int coin;
	public int money;
	public int damage;
	public int hp;
	public int levelIndex;
	public int levelNum;
	public bool isUnlock;
}

public class Prop
{
	public PropType propType;
	public string name;
	public string info;
	public int price;
	public int count;
	public int useIndex = GameConst.USE_INDEX_NULL;
}

public class Aid
{
	public AidType aidType;
	public string name;
	public string info;
	public int price;
	public int count;
	public bool isUse;
}

public class ShopProp
{
	public string name;
	public string info;
	public int propIndex;
	public int coinPrice;
	public int moneyPrice;
	public int coinCount;
	public int moneyCount;
	public string coinName;
	public string moneyName;
	public string bloodName;
	public string rebirthName;
	public string damageMultName;
	public string machineGunName;
	public string missileName;
}
