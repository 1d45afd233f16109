/*
 * Runs a three-tab shop. pageIndex picks which page object is active and which list is built: shop
 * items from ShopManager, or currency packs or weapons from saved data. Changing tab or buying a
 * weapon calls Refresh, which rebuilds only the active page. Buying currency rebuilds nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelShop : PanelBasic
{
	private const int PAGE_PROP = 0;

	private const int PAGE_CURRENCY = 1;

	private const int PAGE_WEAPON = 2;

	public GameObject[] Page;

	public Transform[] itemParent;

	public ScrollHandler sh_shopProp;

	public ScrollHandler sh_shopWeapon;

	/// <summary>
	/// It starts at 0, so the prop page shows first.
	/// </summary>
	private int pageIndex;

	public override void DoInit()
	{
		Refresh();
	}

	public override void DoReset()
	{
	}

	private void Refresh()
	{
		for (int i = 0; i < Page.Length; i++)
		{
			// The page objects are indexed by the PAGE_ constants, with exactly one active.
			Page[i].SetActive(i == pageIndex);
		}
		switch (pageIndex)
		{
		case PAGE_PROP:
			ShowProp();
			break;
		case PAGE_CURRENCY:
			ShowCurrency();
			break;
		case PAGE_WEAPON:
			ShowWeapon();
			break;
		}
	}

	private void ShowProp()
	{
		// Old items are cleared, then shop item i is placed under itemParent[i], one per slot.
		// itemParent therefore needs at least as many slots as there are shop items.
		foreach (Transform parent in itemParent)
		{
			foreach (Transform item in parent)
			{
				Destroy(item.gameObject);
			}
		}
		ShopItem[] allShopItem = ShopManager.GetAllShopItem();
		for (int i = 0; i < allShopItem.Length; i++)
		{
			CreateObj.Create(allShopItem[i].gameObject, itemParent[i]);
		}
	}

	private void ShowCurrency()
	{
		sh_shopProp.Clear();
		List<ShopProp> list = DataManager.GetData().shopCurrency;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go = sh_shopProp.Create();
			ShopPropItem item = go.GetComponent<ShopPropItem>();
			// Each currency item is also given its list position.
			item.Init(list[i], OnBuyCurrency, i);
		}
		sh_shopProp.Reposition();
	}

	private void ShowWeapon()
	{
		sh_shopWeapon.Clear();
		List<Weapon> list = DataManager.GetData().weapons;
		for (int i = 0; i < list.Count; i++)
		{
			// The Mp40 is excluded, and so are weapons at the top level.
			if (list[i].weaponType != WeaponType.Mp40 && list[i].level < GameConst.WEAPON_MAX_LEVEL)
			{
				GameObject go = sh_shopWeapon.Create();
				ShopWeaponItem item = go.GetComponent<ShopWeaponItem>();
				item.Init(list[i], OnBuyWeapon);
			}
		}
		sh_shopWeapon.Reposition();
	}

	private void OnBuyCurrency(ShopProp shopProp)
	{
		ShopManager.BuyShopCurrency(shopProp);
	}

	public void OnBuyWeapon(Weapon weapon)
	{
		ShopManager.BuyWeapon(weapon);
		Refresh();
	}

	public void OnButtonShowProp()
	{
		pageIndex = PAGE_PROP;
		Refresh();
	}

	public void OnButtonShowCurrency()
	{
		pageIndex = PAGE_CURRENCY;
		Refresh();
	}

	public void OnButtonShowWeapon()
	{
		pageIndex = PAGE_WEAPON;
		Refresh();
	}

	/// <summary>
	/// Each tab is enlarged to 1.2 and tinted yellow when its toggle is on, and otherwise drawn at
	/// normal size in white. All three tabs are updated because a change to one toggle can change
	/// the others.
	/// </summary>
	public void OnTabChange(GameObject self, GameObject other0, GameObject other1)
	{
		bool value = self.GetComponent<UIToggle>().value;
		self.transform.localScale = value ? Vector3.one * 1.2f : Vector3.one;
		self.GetComponentInChildren<UILabel>().color = value ? Color.yellow : Color.white;
		value = other0.GetComponent<UIToggle>().value;
		other0.transform.localScale = value ? Vector3.one * 1.2f : Vector3.one;
		other0.GetComponentInChildren<UILabel>().color = value ? Color.yellow : Color.white;
		value = other1.GetComponent<UIToggle>().value;
		other1.transform.localScale = value ? Vector3.one * 1.2f : Vector3.one;
		other1.GetComponentInChildren<UILabel>().color = value ? Color.yellow : Color.white;
	}
}
