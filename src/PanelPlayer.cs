/*
 * Read-only player summary page. It shows the main weapon and its model, the two body stats, the
 * main and minor props and the aid in use, and it passes no callbacks. Each Show method first
 * blanks its widgets with null so empty slots keep no old data, then fills them from saved data.
 * The page buttons hide this panel and ask PanelManager for the weapon, body or assist panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelPlayer : PanelBasic
{
	public WeaponItem weaponItem;

	public BodyItem[] bodyItems;

	public PropItem[] propItems;

	public AidItem aidItem;

	public Transform tfWeapon;

	public override void DoInit()
	{
		ShowWeapon();
		ShowBody();
		ShowProp();
		ShowAid();
	}

	public override void DoReset()
	{
	}

	private void ShowWeapon()
	{
		weaponItem.Init(null, null);
		CreateObj.Clear(tfWeapon);
		List<Weapon> list = DataManager.GetData().weapons;
		for (int i = 0; i < list.Count; i++)
		{
			// Only the first main weapon is shown.
			if (list[i].useIndex == GameConst.USE_INDEX_MAIN)
			{
				weaponItem.Init(list[i], null);
				CreateObj.Create(WeaponManager.GetWeaponModel(list[i].weaponType), tfWeapon);
				break;
			}
		}
	}

	private void ShowBody()
	{
		for (int i = 0; i < bodyItems.Length; i++)
		{
			bodyItems[i].Init(null);
		}
		List<Body> list = DataManager.GetData().bodys;
		for (int j = 0; j < list.Count; j++)
		{
			// Body stats are placed by use index: main in slot 0 and minor in slot 1. Any other
			// index is skipped, and props are placed the same way.
			switch (list[j].useIndex)
			{
			case GameConst.USE_INDEX_MAIN:
				bodyItems[0].Init(list[j]);
				break;
			case GameConst.USE_INDEX_MINOR:
				bodyItems[1].Init(list[j]);
				break;
			}
		}
	}

	private void ShowProp()
	{
		for (int i = 0; i < propItems.Length; i++)
		{
			propItems[i].Init(null, null, null);
		}
		List<Prop> list = DataManager.GetData().props;
		for (int j = 0; j < list.Count; j++)
		{
			switch (list[j].useIndex)
			{
			case GameConst.USE_INDEX_MAIN:
				propItems[0].Init(list[j], null, null);
				break;
			case GameConst.USE_INDEX_MINOR:
				propItems[1].Init(list[j], null, null);
				break;
			}
		}
	}

	private void ShowAid()
	{
		aidItem.Init(null, null, null, null);
		List<Aid> list = DataManager.GetData().aids;
		for (int i = 0; i < list.Count; i++)
		{
			// If several aids are in use, the last one in the list is shown.
			if (list[i].isUse)
			{
				aidItem.Init(list[i], null, null, null);
			}
		}
	}

	public void OnButtonWeaponPage()
	{
		gameObject.SetActive(false);
		PanelManager.ShowPanel(PanelType.PanelWeapon);
	}

	public void OnButtonBodyPage()
	{
		gameObject.SetActive(false);
		PanelManager.ShowPanel(PanelType.PanelBody);
	}

	public void OnButtonAssistPage()
	{
		gameObject.SetActive(false);
		PanelManager.ShowPanel(PanelType.PanelAssist);
	}
}
