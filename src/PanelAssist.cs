/*
 * Builds the assist page's two lists. The prop list shows only rifle and rebirth props, each with
 * a buy action. The aid list shows every aid, each with buy and equip actions. Each action passes
 * its item to the matching manager and then rebuilds only that list from the current data.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelAssist : PanelBasic
{
	public ScrollHandler sh_prop;
	public ScrollHandler sh_aid;

	public override void DoInit()
	{
		ShowProp();
		ShowAid();
	}

	public override void DoReset()
	{
	}

	private void ShowProp()
	{
		sh_prop.Clear();
		List<Prop> list = DataManager.GetData().props;
		for (int i = 0; i < list.Count; i++)
		{
			// Props of any other type are left off this page.
			if (list[i].propType == PropType.Rifle || list[i].propType == PropType.Rebirth)
			{
				GameObject go = sh_prop.Create();
				PropItem item = go.GetComponent<PropItem>();
				item.Init(list[i], null, OnBuyProp);
			}
		}
		sh_prop.Reposition();
	}

	private void ShowAid()
	{
		sh_aid.Clear();
		List<Aid> list = DataManager.GetData().aids;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go = sh_aid.Create();
			AidItem item = go.GetComponent<AidItem>();
			item.Init(list[i], null, OnBuyAid, OnEquipAid);
		}
		sh_aid.Reposition();
	}

	private void OnBuyProp(Prop prop)
	{
		if (prop != null)
		{
			PropManager.BuyProp(prop);
			ShowProp();
		}
	}

	private void OnBuyAid(Aid aid)
	{
		if (aid != null)
		{
			AidManager.BuyAid(aid);
			ShowAid();
		}
	}

	private void OnEquipAid(Aid aid)
	{
		if (aid != null)
		{
			AidManager.EquipAid(aid);
			ShowAid();
		}
	}
}
