/*
 * Plays the menus through GamePlayer: Start loads a scene, Do sends a command such as "click Name"
 * or "slide Name 0.3", and each returns the screen as text lines like "Path: value" that the
 * asserts search. A "#2" suffix picks the second match of a path. Each test starts on its own
 * empty data folder. Restart builds a new GamePlayer on the same folder, so only what was saved
 * carries over. The later tests set Data fields directly, then check the rules for saving, gifts,
 * prices and unlocking.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus played through the Language, Init and Main scenes, then the rules they rest on.
/// </summary>
public class MenuTests : PlayerTest
{
	/// <summary>A first run in English, up to the main menu.</summary>
	string ToMain()
	{
		// English on Language leads to Init, whose Start opens Main; the returned screen is the
		// main menu.
		player.Start("Language");
		player.Do("click SelectEnglish");
		return player.Do("click Start");
	}

	/// <summary>The next run of the program on the same data folder.</summary>
	string Restart(string scene)
	{
		// Only the player is replaced; dir and the GameData.s in it stay, so the previous run's
		// save is loaded again.
		player = new GamePlayer(dir);
		return player.Start(scene);
	}

	[Fact]
	public void LanguageIsChosenOnceAndRemembered()
	{
		string screen = player.Start("Language");
		Assert.Contains("PanelLanguage/SelectChinese: [button]", screen);
		screen = player.Do("click SelectEnglish");
		Assert.Contains("== scene Init ==", screen);
		// The choice is kept in PlayerPrefs, so the next run's Language scene goes straight on to
		// Init in English.
		Assert.Equal("English", PlayerPrefs.GetString("selectLanguage"));
		screen = Restart("Language");
		Assert.Contains("== scene Init ==", screen);
		Assert.Contains("\"Touch to start\"", screen);
	}

	[Fact]
	public void FirstRunSeedsAndSavesThenLaterRunsLoad()
	{
		player.Start("Language");
		string screen = player.Do("click SelectEnglish");
		Assert.Contains("PanelInit/LabelPoint/Start: [button]", screen);
		Assert.Contains("log: mta: StartStatServiceWithAppKey", screen);
		// A first run seeds 1000 coin and 100 money, two bodies, one entry per weapon, 4 areas of
		// 5 missions, two props, two aids and six currency packs, and writes GameData.s at once.
		Assert.Equal(1000, Data.coin);
		Assert.Equal(100, Data.money);
		Assert.Equal(2, Data.bodys.Count);
		Assert.Equal(WeaponManager.GetAllWeapon().Length, Data.weapons.Count);
		Assert.Equal(4, Data.levels.Count);
		Assert.All(Data.levels, l => Assert.Equal(5, l.levelDatas.Count));
		Assert.Equal(2, Data.props.Count);
		Assert.Equal(2, Data.aids.Count);
		Assert.Equal(6, Data.shopCurrency.Count);
		Assert.True(File.Exists(Path.Combine(dir, "GameData.s")));
		Assert.Contains("== scene Main ==", player.Do("click Start"));

		// These changes reach the next run only through SaveData; the restart on Init reads them
		// back.
		Data.coin = 7;
		WeaponManager.GetUseWeapon(0).damage = 77;
		DataManager.SaveData();
		Restart("Init");
		Assert.Equal(7, Data.coin);
		Assert.Equal(77, WeaponManager.GetUseWeapon(0).damage);
	}

	[Fact]
	public void MainMenuSwitchesPagesAndAsksBeforeExit()
	{
		string screen = ToMain();
		Assert.Contains("UIRoot/Basic/Coin: \"1000\"", screen);
		Assert.Contains("UIRoot/Basic/Money: \"100\"", screen);
		Assert.Contains("UIRoot/GiftMenu/Gift: [button]", screen);
		// Main has no Back button; it appears once a page such as Level opens, and Back returns to
		// the player page.
		Assert.DoesNotContain("Back", screen);
		Assert.DoesNotContain("GiftMenu", player.Do("click Gift"));
		screen = player.Do("click Level");
		Assert.Contains("UIRoot/PanelLevel/Fight: [button]", screen);
		Assert.Contains("UIRoot/Basic/Back: [button]", screen);
		screen = player.Do("click Back");
		Assert.Contains("UIRoot/PanelPlayer/WeaponPage: [button]", screen);
		Assert.False(Shown("PanelLevel"));
		// Exit only asks; Cancel closes the question without quitting, and Confirm sets Quit.
		Assert.Contains("Messages/AskItem/Text: \"Exit?\"", player.Do("click Exit"));
		Assert.DoesNotContain("AskItem", player.Do("click Cancel"));
		Assert.False(player.Quit);
		player.Do("click Exit");
		player.Do("click Confirm");
		Assert.True(player.Quit);
	}

	[Fact]
	public void PlayerPageShowsWhatIsEquipped()
	{
		string screen = ToMain();
		Assert.Contains("PanelPlayer/WeaponItem/Name: \"" + Data.weapons[0].name + "\"", screen);
		// The model holder has one child, the model of what is equipped.
		Assert.Equal(1, GamePlayer.Find("PanelPlayer/Model").transform.childCount);
		Assert.Contains("PanelPlayer/HP/Value: \"200\"", screen);
		Assert.Contains("PanelPlayer/AmmoCount/Value: \"500\"", screen);
		Assert.Contains("PanelPlayer/Prop0/Name: \"Potion of life\"", screen);
		Assert.Contains("PanelPlayer/Prop0/Count: \"6\"", screen);
		Assert.Contains("PanelPlayer/Prop1/Count: \"2\"", screen);
		Assert.Contains("PanelPlayer/AidItem/Name: \"Machinegun\"", screen);
		Assert.Contains("UIRoot/PanelWeapon/", player.Do("click WeaponPage"));
		player.Do("click Back");
		Assert.Contains("PanelBody/HP/UpgradeHP: [button]", player.Do("click BodyPage"));
		player.Do("click Back");
		Assert.Contains("PanelAssist/Props/", player.Do("click AssistPage"));
	}

	[Fact]
	public void WeaponsAreUnlockedUpgradedAndEquipped()
	{
		ToMain();
		string screen = player.Do("click WeaponPage");
		Weapon mp40 = Data.weapons[0], gun = Data.weapons[1];
		Assert.Contains("Weapons/Table/WeaponItem: toggle on", screen);
		// A level-0 weapon shows upgradePrice[0]; one Upgrade takes that from 1000 coin and raises
		// level to 1.
		Assert.Contains("PanelWeapon/Price: \"" + mp40.upgradePrice[0] + "\"", screen);
		player.Do("click Upgrade");
		Assert.Equal(1000 - mp40.upgradePrice[0], Data.coin);
		Assert.Equal(1, mp40.level);

		// The second weapon starts locked and is priced in money.
		screen = player.Do("click WeaponItem/Select#2");
		Assert.Contains("PanelWeapon/Unlock: [button]", screen);
		Assert.Contains("PanelWeapon/Price: sprite money", screen);
		// Money equal to unlockPrice must end at exactly 0.
		Data.money = gun.unlockPrice;
		player.Do("click Unlock");
		Assert.True(gun.isUnlock);
		Assert.Equal(0, Data.money);
		// Equipping puts the new weapon in slot 0 and frees the old one, whose useIndex becomes
		// -1.
		player.Do("click EquipWeapon");
		Assert.Equal(0, gun.useIndex);
		Assert.Equal(-1, mp40.useIndex);
		Assert.Contains("PanelPlayer/WeaponItem/Name: \"" + gun.name + "\"", player.Do("click Back"));
	}

	[Fact]
	public void BodyUpgradesShowTheNextValue()
	{
		ToMain();
		string screen = player.Do("click BodyPage");
		// HP 200 shows the next value 250, and after one upgrade 350, so steps grow from +50 to
		// +100; each costs 200 coin.
		Assert.Contains("PanelBody/HP/Next: \"-->  250\"", screen);
		Assert.Contains("PanelBody/HP/Price: \"200\"", screen);
		screen = player.Do("click UpgradeHP");
		Assert.Contains("PanelBody/HP/Value: \"250\"", screen);
		Assert.Contains("PanelBody/HP/Next: \"-->  350\"", screen);
		screen = player.Do("click UpgradeAmmoCount");
		Assert.Contains("PanelBody/AmmoCount/Value: \"600\"", screen);
		// Two upgrades at 200 each: 1000 - 400 = 600.
		Assert.Equal(1000 - 200 - 200, Data.coin);
	}

	[Fact]
	public void AssistPageBuysPropsAndAidsAndEquipsOne()
	{
		ToMain();
		string screen = player.Do("click AssistPage");
		// The colour tag is stripped so the count text can be matched.
		Assert.Contains("Props/Table/PropItem/Count: \"Have: 6\"", screen.Replace("[1fd20a]", ""));
		player.Do("click PropItem/Buy");
		Assert.Equal(7, Data.props[0].count);
		Assert.Equal(1000 - 200, Data.coin);
		Aid missile = Data.aids[1];
		Data.money = missile.price;
		// The second aid costs money; set to exactly its price, one buy leaves 0 money and raises
		// its count from 1 to 2.
		player.Do("click AidItem/Buy#2");
		Assert.Equal(2, missile.count);
		Assert.Equal(0, Data.money);
		// Equipping one aid takes the other off; the chosen one's label reads "In use" in the tag
		// colour, and the choice survives a restart.
		screen = player.Do("click AidItem/Equip#2");
		Assert.Contains("AidItem/Equip/Label: \"Use\"", screen);
		Assert.Contains("AidItem/Equip/Label: \"[1fd20a]In use\"", screen);
		Assert.True(missile.isUse);
		Assert.False(Data.aids[0].isUse);
		Restart("Init");
		Assert.True(Data.aids[1].isUse);
	}

	[Fact]
	public void ShopTabsAndTheWeaponAtFullLevel()
	{
		ToMain();
		string screen = player.Do("click Shop");
		Assert.Equal(4, CountOf(screen, "/ShopItem/Buy: [button]"));
		screen = player.Do("click ShowCurrency");
		// The selected tab is scaled to 1.2, the others stay at 1.
		Assert.Equal(Vector3.one * 1.2f, GamePlayer.Find("ShowCurrency").transform.localScale);
		Assert.Equal(Vector3.one, GamePlayer.Find("ShowProp").transform.localScale);
		Assert.Equal(6, CountOf(screen, "ShopPropItem/Buy: [button]"));
		Assert.Contains("ShopPropItem/Price: \"￥6.00\"", screen);
		Weapon gun = Data.weapons[1];
		screen = player.Do("click ShowWeapon");
		Assert.Contains("ShopWeaponItem/Name: \"" + gun.name + "\"", screen);
		// buyMaxPrice buys the weapon unlocked at level 5, with damage raised by five damageAdd
		// steps.
		Data.money = gun.buyMaxPrice;
		int damage = gun.damage + gun.damageAdd * 5;
		screen = player.Do("click ShopWeaponItem/Buy");
		// A weapon at full level drops out of the shop list.
		Assert.DoesNotContain("ShopWeaponItem", screen);
		Assert.True(gun.isUnlock);
		Assert.Equal(5, gun.level);
		Assert.Equal(damage, gun.damage);
		Assert.Equal(0, Data.money);
	}

	static int CountOf(string text, string part)
	{
		// Splitting on part yields one more piece than there are matches, so Length - 1 is the
		// count; "aXbXc" on "X" gives 3 pieces, 2 matches.
		return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
	}

	[Fact]
	public void SystemSlidersAreSavedWhenThePageIsLeft()
	{
		ToMain();
		string screen = player.Do("click System");
		// Sliders run 0 to 1 and their labels show the value times 100: sound 0.80 shows 80.
		Assert.Contains("PanelSystem/Sound: slider 0.80", screen);
		Assert.Contains("PanelSystem/Sound/Value: \"80\"", screen);
		Assert.Contains("PanelSystem/Crosshair/Value: \"50\"", screen);
		Assert.Contains("PanelSystem/Sound/Value: \"30\"", player.Do("slide Sound 0.3"));
		player.Do("slide Crosshair 0.9");
		// Sound reaches AudioListener.volume at once; the saved values are written when the page
		// is left, here by clicking Level, before the restart.
		Assert.Equal(0.3f, AudioListener.volume, 3);
		player.Do("click Level");
		Restart("Init");
		Assert.Equal(0.3f, Data.soundValue, 3);
		Assert.Equal(0.9f, Data.crosshairValue, 3);
	}

	[Fact]
	public void LevelPageShowsMissionsAndStartsFights()
	{
		ToMain();
		string screen = player.Do("click Level");
		Assert.Equal(4, CountOf(screen, "/LevelItem/Select: [button]"));
		Assert.Equal(5, CountOf(screen, "/LevelDataItem/Select: [button]"));
		// Area1 is levels[1], locked on a first run.
		Assert.Contains("Area1/LevelItem/Lock: sprite lock", screen);
		// The last index of LEVELDATA_INFO follows the selected mission: 0 at first, 1 after
		// selecting the second.
		Assert.Contains("PanelLevel/Info: \"" + GameConst.LEVELDATA_INFO[1, 0, 0] + "\"", screen);
		Assert.Contains("PanelLevel/RewardCoin: \"500\"", screen);
		Assert.Contains("PanelLevel/RewardMoney: \"50\"", screen);
		screen = player.Do("click LevelDataItem/Select#2");
		Assert.Contains("PanelLevel/Info: \"" + GameConst.LEVELDATA_INFO[1, 0, 1] + "\"", screen);
		// The locked second mission only gets a message; the first one loads Snowfield and becomes
		// curLevelData.
		Assert.Contains("Messages/MessageItem: \"I’s locked\"", player.Do("click Fight"));
		player.Do("click LevelDataItem/Select#1");
		Assert.Contains("== scene Snowfield ==", player.Do("click Fight"));
		Assert.Same(Data.levels[0].levelDatas[0], GameConst.curLevelData);
	}

	[Fact]
	public void LoadingShowsItsProgress()
	{
		ToMain();
		player.Do("click Level");
		// Engine.Click, unlike player.Do, leaves the load running, so the panel can be stepped one
		// frame at a time.
		Engine.Click(GamePlayer.Find("Fight"));
		Engine.Frame();
		Engine.Frame();
		Assert.True(Shown("UIRoot/PanelLoad/Slider"));
		float first = GamePlayer.Find("PanelLoad/Slider").GetComponent<UISlider>().value;
		Engine.Frame();
		Assert.True(GamePlayer.Find("PanelLoad/Slider").GetComponent<UISlider>().value > first);
		// Up to 20 more frames are given for the load to finish.
		for (int i = 0; i < 20 && Engine.Loading; i++) Engine.Frame();
		Assert.Equal("Snowfield", Engine.CurrentScene);
	}

	// ---- The rules the menus rest on.

	[Fact]
	public void SaveWithAnotherKeyIsIgnored()
	{
		// A save with another key is treated as absent: the first-run defaults are seeded instead
		// of coin 5.
		GameData other = new GameData();
		other.key = "other";
		other.playerData.coin = 5;
		other.playerData.timeLine = 1;
		XmlSaver xs = new XmlSaver();
		xs.CreateXML(Path.Combine(dir, "GameData.s"), xs.SerializeObject(other, typeof(GameData)));
		player.Start("Init");
		Assert.Equal(1000, Data.coin);
		Assert.Equal(4, Data.levels.Count);
	}

	[Fact]
	public void GiftComesOnceADay()
	{
		// The gift shows once per day; reloading Main or restarting on the same day shows none.
		Assert.Contains("GiftMenu/Text: \"Daily gift: Potion of life x3, Potion of revival x1\"", ToMain());
		Assert.DoesNotContain("GiftMenu", player.Do("load Main"));
		Assert.DoesNotContain("GiftMenu", Restart("Init") + player.Do("click Start"));
		Assert.Equal(6, Data.props[0].count);
		// Moving the saved year back makes the last gift look old, so Main grants another: props
		// go 6 to 9 and 2 to 3.
		Data.TimeYear--;
		Assert.Contains("GiftMenu/Gift", player.Do("load Main"));
		Assert.Equal(9, Data.props[0].count);
		Assert.Equal(3, Data.props[1].count);
	}

	[Fact]
	public void BodyAtTopLevelShowsNoPrice()
	{
		ToMain();
		// A level equal to BODY_UPGRADE_PRICE.Length is past the last priced step: HP shows no
		// button, no price and an empty next value, while AmmoCount still upgrades.
		Data.bodys[0].level = GameConst.BODY_UPGRADE_PRICE.Length;
		string screen = player.Do("click BodyPage");
		Assert.DoesNotContain("PanelBody/HP/UpgradeHP", screen);
		Assert.DoesNotContain("PanelBody/HP/Price", screen);
		Assert.Contains("PanelBody/HP/Next: \"\"", screen);
		Assert.Contains("PanelBody/AmmoCount/UpgradeAmmoCount: [button]", screen);
	}

	[Fact]
	public void PurchasesRefuseWithTheMessageWhenShort()
	{
		ToMain();
		// 100 coin is below the 200 these purchases cost and money is 0, so each one below is
		// refused and both balances stay unchanged.
		Data.coin = 100;
		Data.money = 0;
		Assert.Contains("MessageItem: \"Not enough gold\"", player.Do("click BodyPage") + player.Do("click UpgradeHP"));
		Assert.Equal(0, Data.bodys[0].level);
		player.Do("click Back");
		player.Do("click WeaponPage");
		player.Do("click Upgrade");
		Assert.Equal(0, Data.weapons[0].level);
		player.Do("click WeaponItem/Select#2");
		player.Do("click Unlock");
		Assert.False(Data.weapons[1].isUnlock);
		player.Do("click Back");
		player.Do("click AssistPage");
		player.Do("click PropItem/Buy");
		player.Do("click AidItem/Buy");
		Assert.Equal(6, Data.props[0].count);
		Assert.Equal(1, Data.aids[0].count);
		player.Do("click Shop");
		Assert.Contains("MessageItem: \"Not enough gold\"", player.Do("click Bundle0/ShopItem/Buy"));
		Assert.Equal(100, Data.coin);
		Assert.Equal(0, Data.money);
	}

	[Fact]
	public void BundlesAddWhatTheirIndexSays()
	{
		ToMain();
		// Coin 2000 and money 240 exactly cover the four bundles, which together add 25 to each
		// prop and 20 to each aid, from 1 to 21.
		Data.coin = 2000;
		Data.money = 240;
		player.Do("click Shop");
		for (int i = 0; i < 4; i++) player.Do("click Bundle" + i + "/ShopItem/Buy");
		Assert.Equal(6 + 25, Data.props[0].count);
		Assert.Equal(2 + 25, Data.props[1].count);
		Assert.Equal(21, Data.aids[0].count);
		Assert.Equal(21, Data.aids[1].count);
		Assert.Equal(0, Data.coin);
		Assert.Equal(0, Data.money);
	}

	[Fact]
	public void CurrencyPackIsRefusedUnpaidAndPaysWhenPaid()
	{
		ToMain();
		player.Do("click Shop");
		player.Do("click ShowCurrency");
		// A currency pack goes through a payment request; answered unpaid, it shows the failure
		// and pays nothing.
		string screen = player.Do("click ShopPropItem/Buy");
		Assert.Contains("MessageItem: \"Pays failure! \"", screen);
		Assert.Contains("log: pay: request 0, answered unpaid", screen);
		Assert.Equal(1000, Data.coin);
		Assert.Equal(100, Data.money);
		// Once answers come back paid, the fourth pack adds 1000 money and no coin; Dispose sets
		// the flag back.
		RaldabexPayObserver.AnswerPaidForTests = true;
		player.Do("click ShopPropItem/Buy#4");
		Assert.Equal(1000, Data.coin);
		Assert.Equal(1100, Data.money);
	}

	[Fact]
	public void FinishingAnAreaOpensTheNextArea()
	{
		ToMain();
		Assert.False(Data.levels[1].isUnlock);
		// Finishing an area's last mission unlocks the next area and only its first mission.
		LevelManager.OpenNextLevel(Data.levels[0].levelDatas[4]);
		Assert.True(Data.levels[1].isUnlock);
		Assert.True(Data.levels[1].levelDatas[0].isUnlock);
		Assert.False(Data.levels[1].levelDatas[1].isUnlock);
		// The last area has no next one: the call must not throw, and Area2 stays locked.
		LevelManager.OpenNextLevel(Data.levels[3].levelDatas[4]);
		string screen = player.Do("click Level");
		Assert.DoesNotContain("Area1/LevelItem/Lock", screen);
		Assert.Contains("Area2/LevelItem/Lock", screen);
	}
}
