/*
 * Builds the three menu scenes in code. Language is just two buttons on PanelLanguage. Init
 * creates the GameUpdate root with every data manager under it, fills them with weapon, aid, prop,
 * shop and currency data, and adds the hidden start prompt. Main, once InitFirst lets it through,
 * builds the UIRoot with the common bar, the seven pages, the gift menu, the message prefabs and
 * the loading panel. List rows are built with no parent and turned into prefabs that each
 * ScrollHandler keeps, while the shared helpers give the views matching child names such as Name,
 * Info, Icon, Count and Price.
 */
using UnityEngine;

/// <summary>
/// Scenes 0 Language, 1 Init and 2 Main: the objects, field values, prefabs and
/// button wiring their scripts look up.
/// </summary>
public static class MenuScenes
{
	public static void Language()
	{
		PanelLanguage panel = Kit.Add<PanelLanguage>("PanelLanguage", null);
		// Kit.Button names these SelectChinese and SelectEnglish.
		Kit.Button(panel.transform, panel, "OnSelectChinese");
		Kit.Button(panel.transform, panel, "OnSelectEnglish");
	}

	// ---- Scene 1: the data root kept across loads, analytics and the start screen.

	public static void Init()
	{
		// Every data manager is made a child of GameUpdate; MTAManager and PanelInit below are
		// built outside it.
		Transform root = Kit.Add<GameUpdate>("GameUpdate", null).transform;
		Kit.Add<DataManager>("DataManager", root);
		WeaponManager wm = Kit.Add<WeaponManager>("WeaponManager", root);
		// Both arrays come back in WeaponType order with two entries each.
		wm.weapons = FightPrefabs.Weapons();
		wm.goModels = FightPrefabs.WeaponModels();
		LevelManager lm = Kit.Add<LevelManager>("LevelManager", root);
		lm.levels = new LevelInfo[4];
		for (int i = 0; i < 4; i++)
		{
			// The four LevelInfo children get only their names here; none of their fields is set.
			lm.levels[i] = Kit.Add<LevelInfo>("Level" + i, lm.transform);
		}
		PropManager pm = Kit.Add<PropManager>("PropManager", root);
		// Blood costs 200 and Rebirth 500.
		pm.props = new PropInfo[] { Prop(pm.transform, PropType.Blood, 200), Prop(pm.transform, PropType.Rebirth, 500) };
		Kit.Add<AidManager>("AidManager", root).aids = FightPrefabs.Aids();
		ShopManager sm = Kit.Add<ShopManager>("ShopManager", root);
		// Bundles by shopIndex: 0 and 1 add both props, 2 the machinegun aid, 3 the missile aid.
		string p = GameConst.TEXT_PROP_NAME[GameConst.LANGUAGE_TYPE, 0] + " x{0}, " + GameConst.TEXT_PROP_NAME[GameConst.LANGUAGE_TYPE, 1] + " x{0}";
		// Bundle 0 costs 2000 coins and gives five of each prop; bundles 1 to 3 cost money (60,
		// 80, 100). The {0} in p is filled with 5 or 20.
		sm.shopItems = new ShopItem[] {
			Bundle(0, 2000, 0, string.Format(p, 5)), Bundle(1, 0, 60, string.Format(p, 20)),
			Bundle(2, 0, 80, GameConst.TEXT_AID_NAME[GameConst.LANGUAGE_TYPE, 0] + " x20"),
			Bundle(3, 0, 100, GameConst.TEXT_AID_NAME[GameConst.LANGUAGE_TYPE, 1] + " x20") };
		// Currency packs as the text tables describe them: three of coins, three of energy (money).
		int[] count = { 50000, 100000, 200000, 1000, 5000, 10000 }, price = { 6, 12, 18, 6, 30, 50 };
		// Index i < 3 sets coinCount and the rest set moneyCount. For example, i = 0 is 50000
		// coins for a price of 6, and i = 4 is 5000 energy for 30.
		sm.shopCurrency = new ShopPropInfo[6];
		for (int i = 0; i < 6; i++)
		{
			ShopPropInfo info = sm.shopCurrency[i] = Kit.Add<ShopPropInfo>("Currency" + i, sm.transform);
			info.propIndex = i;
			info.propMoneyPrice = price[i];
			if (i < 3) info.coinCount = count[i]; else info.moneyCount = count[i];
		}
		Kit.Add<MTAManager>("MTAManager", null);
		PanelInit panel = Kit.Add<PanelInit>("PanelInit", null);
		// The start prompt is a button, named Start, built on the label itself, and the label
		// starts hidden, so there is nothing to click until it is activated.
		panel.labelPoint = Kit.Label(panel.transform, "LabelPoint", Kit.T("点击开始游戏", "Touch to start"));
		Kit.Button(panel.labelPoint.transform, panel, "OnButtonStart");
		panel.labelPoint.gameObject.SetActive(false);
	}

	static PropInfo Prop(Transform parent, PropType type, int price)
	{
		PropInfo info = Kit.Add<PropInfo>(type.ToString(), parent);
		info.propType = type;
		info.price = price;
		return info;
	}

	static ShopItem Bundle(int index, int coin, int money, string text)
	{
		// Every bundle object is named ShopItem and made a prefab; only shopIndex tells the
		// bundles apart.
		ShopItem item = Kit.Add<ShopItem>("ShopItem", null);
		item.shopIndex = index;
		item.coin = coin;
		item.money = money;
		Kit.Label(item.transform, "Info", text);
		item.priceItem = Kit.Price(item.transform, "Price");
		Kit.Button(item.transform, item, "OnButtonBuy");
		Kit.Prefab(item.gameObject);
		return item;
	}

	// ---- Widgets and list items shared by the pages.

	static UILabel L(Component parent, string name, string text = "")
	{
		return Kit.Label(parent.transform, name, text);
	}

	static UISprite S(Component parent, string name)
	{
		return Kit.Sprite(parent.transform, name);
	}

	/// <summary>
	/// An item object. A selectable list item (group > 0) carries a toggle of that group and a
	/// Select button that turns the toggle on and runs the item's OnButtonSelect.
	/// </summary>
	static T Item<T>(Transform parent, int group = 0, string name = null) where T : MonoBehaviour
	{
		// The object takes the type's name unless a name is given, for example WeaponItem or
		// LevelItem.
		T item = Kit.Add<T>(name ?? typeof(T).Name, parent);
		if (group > 0)
		{
			// In NGUI, toggles that share a group value are exclusive, so each list uses its own
			// group: 1 for weapons, 4 for areas, 5 for missions, while the shop tabs use 3.
			UIToggle toggle = item.gameObject.AddComponent<UIToggle>();
			toggle.group = group;
			// The Select button's first delegate is the toggle's own OnClick; the item's
			// OnButtonSelect is appended after it on the same list.
			Kit.Button(item.transform, toggle, "OnClick", "Select").onClick.Add(new EventDelegate(item, "OnButtonSelect"));
		}
		return item;
	}

	static GameObject Prefab(Component item)
	{
		return Kit.Prefab(item.gameObject);
	}

	static ScrollHandler List(Transform parent, string name, Component prefab)
	{
		ScrollHandler list = Kit.Add<ScrollHandler>(name, parent);
		// The row passed in becomes the list's prefab, and an empty UITable child named Table is
		// set as tableRoot.
		list.goPrefab = Prefab(prefab);
		list.tableRoot = Kit.Add<UITable>("Table", list.transform);
		return list;
	}

	static WeaponItem WeaponView(Transform parent, int group)
	{
		WeaponItem item = Item<WeaponItem>(parent, group);
		item.labelName = L(item, "Name");
		item.labelInfo = L(item, "Info");
		item.spriteIcon = S(item, "Icon");
		// Only list rows (group > 0) get the Equipped label and the lock sprite; the player page's
		// weapon view has neither.
		if (group > 0)
		{
			item.labelEquip = L(item, "Equip", Kit.T("已装备", "Equipped"));
			item.spriteUnlock = S(item, "Lock");
			item.spriteUnlock.spriteName = "lock";
		}
		return item;
	}

	static BodyItem BodyView(Transform parent, string name, bool next)
	{
		BodyItem item = Item<BodyItem>(parent, 0, name);
		item.labelName = L(item, "Name");
		item.labelValue = L(item, "Value");
		// The Next label is built only when next is true, as on the body page.
		if (next) item.labelNextValue = L(item, "Next");
		return item;
	}

	/// <summary>
	/// A prop or aid item: on the player page its name, icon and count of uses; in the assist
	/// page's list also its info, price and Buy button.
	/// </summary>
	static void ItemView(MonoBehaviour item, bool list, out UILabel name, out UILabel info, out UILabel count, out PriceItem price, out UISprite icon)
	{
		// All five outs are always assigned; info and price are null outside a list, so those
		// fields of the player page's items stay null.
		name = L(item, "Name");
		info = list ? L(item, "Info") : null;
		count = L(item, "Count");
		price = list ? Kit.Price(item.transform, "Price") : null;
		icon = S(item, "Icon");
		if (list) Kit.Button(item.transform, item, "OnButtonBuy");
	}

	static PropItem PropView(Transform parent, string name, bool list)
	{
		PropItem item = Item<PropItem>(parent, 0, name);
		ItemView(item, list, out item.labelName, out item.labelInfo, out UILabel count, out item.priceItem, out item.spriteIcon);
		// The shared Count label goes to labelCount in a list and to labelUseCount on the player
		// page; the other field stays unset.
		if (list) item.labelCount = count; else item.labelUseCount = count;
		return item;
	}

	static AidItem AidView(Transform parent, bool list)
	{
		AidItem item = Item<AidItem>(parent);
		ItemView(item, list, out item.labelName, out item.labelInfo, out UILabel count, out item.priceItem, out item.spriteIcon);
		if (!list)
		{
			item.labelUseCount = count;
			return item;
		}
		item.labelCount = count;
		// The list row also gets a button named Equip, whose child Label becomes labelEquip.
		item.labelEquip = L(Kit.Button(item.transform, item, "OnButtonEquip"), "Label");
		return item;
	}

	static T Page<T>(Transform parent) where T : PanelBasic
	{
		T page = Kit.Add<T>(typeof(T).Name, parent);
		// Pages are named after their type and start inactive.
		page.gameObject.SetActive(false);
		return page;
	}

	static Transform Model(Component page)
	{
		return Kit.Obj("Model", page.transform).transform;
	}

	/// <summary>
	/// A scene started on its own first builds the data root of scene 1, then loads itself again at the
	/// end of the first frame, once the save has loaded. True when it did so.
	/// </summary>
	public static bool InitFirst()
	{
		// A DataManager already present means Init's objects exist, so the caller goes on to build
		// its scene.
		if (Object.FindObjectOfType(typeof(DataManager)) != null)
		{
			return false;
		}
		Init();
		// Reloads the same scene by its index; every caller returns at once when this is true.
		Application.LoadLevel(Engine.CurrentSceneIndex);
		return true;
	}

	// ---- Scene 2: the main menu.

	public static void Main()
	{
		if (InitFirst())
		{
			return;
		}
		UIRoot ui = Kit.Add<UIRoot>("UIRoot", null);
		ui.gameObject.AddComponent<AutoScreen>();
		Transform r = ui.transform;
		PanelManager manager = ui.gameObject.AddComponent<PanelManager>();

		// The common part: currencies, page buttons, Exit and Back.
		GameObject basic = manager.goBasic = Kit.Obj("Basic", r);
		DataUpdate data = basic.AddComponent<DataUpdate>();
		data.labelCoin = Kit.Label(basic.transform, "Coin");
		data.labelMoney = Kit.Label(basic.transform, "Money");
		ButtonManager buttons = basic.AddComponent<ButtonManager>();
		// These become the buttons Player, Level, Shop, System and Exit; only Back, next, is
		// stored on PanelManager.
		foreach (string m in new[] { "OnButtonPlayer", "OnButtonLevel", "OnButtonShop", "OnButtonSystem", "OnButtonExit" })
		{
			Kit.Button(basic.transform, buttons, m);
		}
		manager.buttonBack = Kit.Button(basic.transform, buttons, "OnButtonBack").gameObject;
		// The common bar starts hidden, like every page.
		basic.SetActive(false);

		// The pages, in PanelType order.
		manager.Panels = new PanelBasic[] { PlayerPage(r), WeaponPage(r), BodyPage(r), AssistPage(r), ShopPage(r), SystemPage(r), LevelPage(r) };

		GameObject gift = manager.giftMenu = Kit.Obj("GiftMenu", r);
		// The gift text names three of prop 0 and one of prop 1 from the text table, in the chosen
		// language.
		Kit.Label(gift.transform, "Text", Kit.T("每日礼物：", "Daily gift: ") + GameConst.TEXT_PROP_NAME[GameConst.LANGUAGE_TYPE, 0] + " x3, "
			+ GameConst.TEXT_PROP_NAME[GameConst.LANGUAGE_TYPE, 1] + " x1");
		Kit.Button(gift.transform, manager, "OnButtonGift");
		gift.SetActive(false);

		MessageManager messages = Kit.Add<MessageManager>("Messages", r);
		messages.tfParent = messages.transform;
		// AskItem and MessageItem are built outside the UI root and made prefabs after
		// MessageManager holds them.
		AskItem ask = Kit.Add<AskItem>("AskItem", null);
		ask.LabelText = L(ask, "Text");
		Kit.Button(ask.transform, ask, "OnButtonConfirm");
		Kit.Button(ask.transform, ask, "OnButtonCancel");
		messages.askItemPrefab = ask;
		Prefab(ask);
		MessageItem message = Kit.Add<MessageItem>("MessageItem", null);
		// The message label sits on the MessageItem object itself, not on a child.
		message.labelMessage = message.gameObject.AddComponent<UILabel>();
		messages.messageItem = message;
		Prefab(message);

		PanelLoad load = manager.panelLoad = Kit.Add<PanelLoad>("PanelLoad", r);
		// The loading panel holds a single slider named Slider and starts hidden.
		load.sliderLoad = Kit.Slider(load.transform, "Slider");
		load.gameObject.SetActive(false);
	}

	static PanelBasic PlayerPage(Transform r)
	{
		PanelPlayer page = Page<PanelPlayer>(r);
		// Group 0 gives a plain view with no toggle, Equipped label or lock.
		page.weaponItem = WeaponView(page.transform, 0);
		page.tfWeapon = Model(page);
		// The body and prop views here have no Next label, no price and no Buy button.
		page.bodyItems = new BodyItem[] { BodyView(page.transform, "HP", false), BodyView(page.transform, "AmmoCount", false) };
		page.propItems = new PropItem[] { PropView(page.transform, "Prop0", false), PropView(page.transform, "Prop1", false) };
		page.aidItem = AidView(page.transform, false);
		Kit.Button(page.transform, page, "OnButtonWeaponPage");
		Kit.Button(page.transform, page, "OnButtonBodyPage");
		Kit.Button(page.transform, page, "OnButtonAssistPage");
		return page;
	}

	static PanelBasic WeaponPage(Transform r)
	{
		PanelWeapon page = Page<PanelWeapon>(r);
		// The row prefab is built with group 1, so each weapon row carries a Select toggle.
		page.sh_Weapon = List(page.transform, "Weapons", WeaponView(null, 1));
		page.modelParent = Model(page);
		page.labelName = L(page, "Name");
		page.labelInfo = L(page, "Info");
		page.priceItem = Kit.Price(page.transform, "Price");
		page.buttonUnlock = Kit.Button(page.transform, page, "OnButtonUnlock");
		page.buttonUpgrade = Kit.Button(page.transform, page, "OnButtonUpgrade");
		page.buttonEquip = Kit.Button(page.transform, page, "OnButtonEquipWeapon");
		return page;
	}

	static PanelBasic BodyPage(Transform r)
	{
		PanelBody page = Page<PanelBody>(r);
		page.bodyItems = new BodyItem[2];
		page.priceItems = new PriceItem[2];
		page.buttons = new GameObject[2];
		string[] names = { "HP", "AmmoCount" };
		for (int i = 0; i < 2; i++)
		{
			// The handler name comes from names[i]: OnButtonUpgradeHP and
			// OnButtonUpgradeAmmoCount. The buttons are named UpgradeHP and UpgradeAmmoCount and
			// sit under their body item, so one prints as PanelBody/HP/UpgradeHP.
			page.bodyItems[i] = BodyView(page.transform, names[i], true);
			page.priceItems[i] = Kit.Price(page.bodyItems[i].transform, "Price");
			page.buttons[i] = Kit.Button(page.bodyItems[i].transform, page, "OnButtonUpgrade" + names[i]).gameObject;
		}
		page.tfWeapon = Model(page);
		return page;
	}

	static PanelBasic AssistPage(Transform r)
	{
		PanelAssist page = Page<PanelAssist>(r);
		// The prop row prefab is named PropItem and the aid row AidItem.
		page.sh_prop = List(page.transform, "Props", PropView(null, "PropItem", true));
		page.sh_aid = List(page.transform, "Aids", AidView(null, true));
		return page;
	}

	static PanelBasic ShopPage(Transform r)
	{
		PanelShop page = Page<PanelShop>(r);
		string[] tabs = { "ShowProp", "ShowCurrency", "ShowWeapon" }, texts = { Kit.T("道具", "Props"), Kit.T("货币", "Currency"), Kit.T("武器", "Weapons") };
		GameObject[] tab = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The tabs are ShowProp, ShowCurrency and ShowWeapon, each a button carrying a group 3
			// toggle and a text label.
			tab[i] = Kit.Button(page.transform, page, "OnButton" + tabs[i]).gameObject;
			tab[i].AddComponent<UIToggle>().group = 3;
			Kit.Label(tab[i].transform, "Label", texts[i]);
		}
		// The first tab starts selected and scaled by 1.2.
		tab[0].GetComponent<UIToggle>().value = true;
		tab[0].transform.localScale = Vector3.one * 1.2f;
		for (int i = 0; i < 3; i++)
		{
			// a, b and c are declared inside the loop, so each lambda keeps its own three tabs;
			// capturing i instead would read 3 once a toggle changes and index past the array. The
			// changed tab comes first and the others follow in cyclic order, so i = 1 passes tab1,
			// tab2, tab0.
			GameObject a = tab[i], b = tab[(i + 1) % 3], c = tab[(i + 2) % 3];
			EventDelegate.Add(a.GetComponent<UIToggle>().onChange, () => page.OnTabChange(a, b, c));
		}
		page.Page = new GameObject[] { Kit.Obj("PageProp", page.transform), Kit.Obj("PageCurrency", page.transform), Kit.Obj("PageWeapon", page.transform) };
		page.itemParent = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Four fixed holders, Bundle0 to Bundle3, sit under PageProp, as many as the bundles
			// built in Init.
			page.itemParent[i] = Kit.Obj("Bundle" + i, page.Page[0]).transform;
		}
		ShopPropItem pack = Kit.Add<ShopPropItem>("ShopPropItem", null);
		pack.labelName = L(pack, "Name");
		pack.labelCoinCount = L(pack, "Count");
		pack.spriteCoin = S(pack, "Icon");
		pack.labelPrice = L(pack, "Price");
		Kit.Button(pack.transform, pack, "OnButtonBuy");
		// The currency and weapon lists sit under their own page objects; only the prop page uses
		// fixed holders.
		page.sh_shopProp = List(page.Page[1].transform, "List", pack);
		ShopWeaponItem weapon = Kit.Add<ShopWeaponItem>("ShopWeaponItem", null);
		weapon.labelName = L(weapon, "Name");
		weapon.labelInfo = L(weapon, "Info");
		weapon.spriteIcon = S(weapon, "Icon");
		weapon.priceItem = Kit.Price(weapon.transform, "Price");
		Kit.Button(weapon.transform, weapon, "OnButtonBuy");
		page.sh_shopWeapon = List(page.Page[2].transform, "List", weapon);
		return page;
	}

	static PanelBasic SystemPage(Transform r)
	{
		PanelSystem page = Page<PanelSystem>(r);
		// As on the HUD's pause page, each slider gets a child Value label and runs the named
		// handler on change.
		page.sliderSound = Kit.Slider(page.transform, "Sound", page, "OnSetSoundValue", out page.labelSoundValue);
		page.sliderCrosshair = Kit.Slider(page.transform, "Crosshair", page, "OnSetCrosshairValue", out page.labelCrosshairValue);
		return page;
	}

	static PanelBasic LevelPage(Transform r)
	{
		PanelLevel page = Page<PanelLevel>(r);
		page.map = Model(page);
		// Model makes a child called Model, which is renamed here, so it prints as PanelLevel/Map.
		page.map.name = "Map";
		// The areas sit side by side in a scrolled list that zooms the one at the centre.
		Transform scroll = Kit.Add<UIScrollView>("ScrollView", page.transform).transform;
		scroll.gameObject.AddComponent<UIPanel>();
		Transform areas = Kit.Add<UIZoomOnCenter>("Areas", scroll).transform;
		page.levelParent = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			page.levelParent[i] = Kit.Obj("Area" + i, areas).transform;
			// Each area holder sits 300 units right of the one before, at x = 0, 300, 600 and 900.
			page.levelParent[i].localPosition = new Vector3(300 * i, 0, 0);
		}
		// Area rows use toggle group 4 and mission rows group 5, so choosing a mission leaves the
		// chosen area's toggle on.
		LevelItem level = Item<LevelItem>(null, 4);
		level.labelIndex = L(level, "Index");
		level.spriteIcon = S(level, "Icon");
		level.spriteLock = S(level, "Lock");
		level.spriteLock.spriteName = "lock";
		page.sh_Level = List(page.transform, "Levels", level);
		LevelDataItem mission = Item<LevelDataItem>(null, 5);
		mission.labelName = L(mission, "Name");
		mission.spriteIcon = S(mission, "Icon");
		mission.spriteLock = S(mission, "Lock");
		mission.spriteLock.spriteName = "lock";
		page.sh_LevelData = List(page.transform, "Missions", mission);
		page.labelInfo = L(page, "Info");
		// Two reward prices, one for coins and one for money, shown for the selected mission.
		page.priceItemCoin = Kit.Price(page.transform, "RewardCoin");
		page.priceItemMoney = Kit.Price(page.transform, "RewardMoney");
		// The buttons are named Fight and EndlessFight.
		Kit.Button(page.transform, page, "OnButtonFight");
		Kit.Button(page.transform, page, "OnButtonEndlessFight");
		return page;
	}
}
