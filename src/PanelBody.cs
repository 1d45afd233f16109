using System.Collections.Generic;
using UnityEngine;

public class PanelBody : PanelBasic
{
	public BodyItem[] bodyItems;

	public PriceItem[] priceItems;

	public GameObject[] buttons;

	public Transform tfWeapon;

	public override void DoInit()
	{
		for (int i = 0; i < priceItems.Length; i++)
		{
			if (priceItems[i] != null)
			{
				priceItems[i].Reset();
			}
		}
		ShowBody();
	}

	public override void DoReset()
	{
	}

	private void ShowBody()
	{
		// Both slots are blanked first, so a slot whose body has no matching useIndex stays empty.
		for (int i = 0; i < bodyItems.Length; i++)
		{
			bodyItems[i].Init(null);
		}
		List<Body> list = DataManager.GetData().bodys;
		for (int j = 0; j < list.Count; j++)
		{
			switch (list[j].useIndex)
			{
			case GameConst.USE_INDEX_MAIN:
				bodyItems[0].Init(list[j]);
				// Once level passes the last index of BODY_UPGRADE_PRICE, the upgrade button and
				// price are hidden. With 9 prices, level 9 hides them and levels 0 to 8 show
				// price[level].
				if (list[j].level > GameConst.BODY_UPGRADE_PRICE.Length - 1)
				{
					buttons[0].SetActive(false);
					priceItems[0].gameObject.SetActive(false);
					break;
				}
				priceItems[0].Init(GameConst.BODY_UPGRADE_PRICE[list[j].level], 0);
				break;
			case GameConst.USE_INDEX_MINOR:
				bodyItems[1].Init(list[j]);
				if (list[j].level > GameConst.BODY_UPGRADE_PRICE.Length - 1)
				{
					buttons[1].SetActive(false);
					priceItems[1].gameObject.SetActive(false);
				}
				else
				{
					priceItems[1].Init(GameConst.BODY_UPGRADE_PRICE[list[j].level], 0);
				}
				break;
			}
		}
		// Only main weapons get a model shown here. Every such weapon is added, because
		// this loop has no break.
		CreateObj.Clear(tfWeapon);
		List<Weapon> weapons = DataManager.GetData().weapons;
		for (int k = 0; k < weapons.Count; k++)
		{
			if (weapons[k].useIndex == GameConst.USE_INDEX_MAIN)
			{
				CreateObj.Create(WeaponManager.GetWeaponModel(weapons[k].weaponType), tfWeapon);
			}
		}
	}

	public void OnButtonUpgradeHP()
	{
		UpgradeBody(BodyManager.GetBody(BodyType.HP));
	}

	public void OnButtonUpgradeAmmoCount()
	{
		UpgradeBody(BodyManager.GetBody(BodyType.AmmoCount));
	}

	private void UpgradeBody(Body body)
	{
		BodyManager.Upgrade(body);
		ShowBody();
	}
}
