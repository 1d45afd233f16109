/*
 * Drives the in-game overlay. Each frame it copies the bullet count, player HP and either boss HP
 * or enemy count from GameManager into labels and sliders. It also opens the win, lose, pause and
 * bullet-purchase pages, and those that freeze or resume play set Time.timeScale to 0 or 1. Awake
 * stores this panel in a static field so GetInstance and the static GameReset can reach it, which
 * means neither works before Awake has run. Prop and aid slots are filled from saved data and
 * redrawn after each use.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelGame : MonoBehaviour
{
	public GameObject PageWin;

	public GameObject PageLose;

	public GameObject PagePause;

	public GameObject PageBuyBullet;

	public Transform tfWeapon;

	public TweenScale tweenBullet;

	public AudioClip audioGameEnd;

	public UILabel labelBulletCount;

	public UILabel labelCount;

	public UILabel labelTime;

	public UILabel labelScore;

	public UILabel labelEnemyCount;

	public UILabel labelSoundValue;

	public UILabel labelCrosshairValue;

	public UISlider sliderPlayer;

	public UISlider sliderBoss;

	public UISlider sliderSound;

	public UISlider sliderCrosshair;

	public PriceItem priceCoin;

	public PriceItem priceMoney;

	public AidItem aidItem;

	public PropItem[] propItems;

	/// <summary>
	/// This is the last PanelGame to run Awake, and it is null until then.
	/// </summary>
	private static PanelGame instance;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		ShowProp();
		ShowAid();
		PageWin.SetActive(false);
		PageLose.SetActive(false);
		PagePause.SetActive(false);
		// The enemy count shows on ordinary levels and the boss bar only on the boss level, so
		// exactly one of the two is visible.
		labelEnemyCount.gameObject.SetActive(GameConst.LevelNum != GameConst.BossLevel);
		sliderBoss.gameObject.SetActive(GameConst.LevelNum == GameConst.BossLevel);
		if (sliderSound != null)
		{
			sliderSound.value = SystemManager.GetSoundValue();
		}
		if (sliderCrosshair != null)
		{
			sliderCrosshair.value = SystemManager.GetCrosshairValue();
		}
	}

	private void Update()
	{
		// At zero bullets or fewer, this starts a 0.3 s ping-pong pulse from scale 1 to 1.1 on the
		// counter. The enabled check stops it restarting every frame.
		if (GameManager.GetCurBulletCount() <= 0 && !tweenBullet.enabled)
		{
			tweenBullet.from = Vector3.one;
			tweenBullet.to = Vector3.one * 1.1f;
			tweenBullet.duration = 0.3f;
			tweenBullet.style = UITweener.Style.PingPong;
			tweenBullet.enabled = true;
		}
		labelBulletCount.text = GameManager.GetCurBulletCount() + "/" + GameManager.bulletCountMax;
		sliderPlayer.value = GameManager.GetHp();
		if (GameConst.LevelNum == GameConst.BossLevel)
		{
			float bossHP = GameManager.GetBossHP();
			// A boss HP of exactly -1 hides the bar. Any other value shows the bar and sets its
			// value.
			if (bossHP == -1f)
			{
				sliderBoss.gameObject.SetActive(false);
			}
			else
			{
				sliderBoss.gameObject.SetActive(true);
				sliderBoss.value = bossHP;
			}
		}
		else
		{
			labelEnemyCount.text = GameManager.GetCurEnemyCount();
		}
	}

	public static PanelGame GetInstance()
	{
		return instance;
	}

	private void ShowProp()
	{
		List<Prop> list = DataManager.GetData().props;
		for (int i = 0; i < list.Count; i++)
		{
			// The main prop fills slot 0 and the minor prop slot 1. Props with any other use index
			// get no slot.
			switch (list[i].useIndex)
			{
			case GameConst.USE_INDEX_MAIN:
				propItems[0].Init(list[i], OnSelectProp, null);
				break;
			case GameConst.USE_INDEX_MINOR:
				propItems[1].Init(list[i], OnSelectProp, null);
				break;
			}
		}
	}

	private void ShowAid()
	{
		List<Aid> list = DataManager.GetData().aids;
		for (int i = 0; i < list.Count; i++)
		{
			// Every aid marked in use is passed to the single aidItem, so the last such aid in the
			// list is the one shown.
			if (list[i].isUse)
			{
				aidItem.Init(list[i], OnSelectAid, null, null);
			}
		}
	}

	private void ShowEnemyInfo()
	{
		if (labelEnemyCount != null)
		{
			labelEnemyCount.text = string.Empty;
		}
	}

	public void ShowWin()
	{
		// Normal time is restored here, so the win page also works when it is reached from a
		// paused or bullet-purchase state.
		Time.timeScale = 1f;
		PageWin.SetActive(true);
		if (labelCount != null)
		{
			// In endless mode the count label is left empty.
			labelCount.text = GameConst.isEndlessGame ? string.Empty : GameManager.GetEnemyCount().ToString();
		}
		if (labelTime != null)
		{
			labelTime.text = GameManager.GetUseTime() + "s";
		}
		if (labelScore != null)
		{
			labelScore.text = GameManager.GetScore().ToString();
		}
		// LevelManager.SetReward is called only when both price widgets exist.
		if (priceCoin != null && priceMoney != null)
		{
			priceCoin.Init(GameConst.curLevelData.coin, 0);
			priceMoney.Init(0, GameConst.curLevelData.money);
			LevelManager.SetReward();
		}
		gameObject.AddComponent<AudioSource>();
		audio.PlayOneShot(audioGameEnd);
		CreateObj.Clear(tfWeapon);
		List<Weapon> list = DataManager.GetData().weapons;
		// The break means only the first main weapon's model is placed.
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].useIndex == GameConst.USE_INDEX_MAIN)
			{
				CreateObj.Create(WeaponManager.GetWeaponModel(list[i].weaponType), tfWeapon);
				break;
			}
		}
	}

	public void ShowLose()
	{
		PageLose.SetActive(true);
	}

	public void ShowPause(bool isShow)
	{
		// Unpausing always sets timeScale to 1, even if the bullet page had frozen time.
		Time.timeScale = isShow ? 0 : 1;
		PagePause.SetActive(isShow);
	}

	private void ShowBuyBullet()
	{
		Time.timeScale = 0f;
		PageBuyBullet.SetActive(true);
	}

	private void HideBuyBullet()
	{
		Time.timeScale = 1f;
		PageBuyBullet.SetActive(false);
	}

	public void OnButtonPause()
	{
		ShowPause(true);
	}

	public void OnButtonBack()
	{
		// Data is saved and normal time restored before leaving for the main scene.
		DataManager.SaveData();
		Time.timeScale = 1f;
		LevelManager.ChangeLevel(GameConst.SCENE_MAIN);
		GameConst.isGameBack = true;
	}

	public void OnButtonContinue()
	{
		DataManager.SaveData();
		ShowPause(false);
	}

	public void OnButtonDied()
	{
		PageLose.SetActive(false);
		GameManager.SoidierDied();
	}

	public void OnButtonStartShoot()
	{
		GameManager.StartShoot();
	}

	public void OnButtonStopShoot()
	{
		GameManager.StopShoot();
	}

	public void OnButtonReset()
	{
		// At least the rebirth price in money is required. Below that the button does nothing.
		if (DataManager.GetData().money >= GameConst.BUY_REBIRTH_PRICE)
		{
			ShopManager.BuyRebirth();
			GameManager.GameReset();
		}
	}

	public void OnButtonBuyBullet()
	{
		ShowBuyBullet();
	}

	public void OnButtonConfirmBuyBullet()
	{
		GameManager.BuyBullet();
		HideBuyBullet();
		// This stops the empty-magazine pulse. Update starts it again next frame if the count is
		// still zero or less.
		tweenBullet.enabled = false;
	}

	public void OnButtonCancelBuyBullet()
	{
		HideBuyBullet();
	}

	private void OnSelectProp(Prop prop)
	{
		GameManager.UseProp(prop);
		ShowProp();
	}

	private void OnSelectAid(Aid aid)
	{
		GameManager.UseAssist(aid);
		ShowAid();
	}

	public void OnSetSoundValue()
	{
		if (labelSoundValue != null && sliderSound != null)
		{
			// Slider values from 0 to 1 are shown as whole percentages, so 0.456 becomes 46.
			labelSoundValue.text = Mathf.RoundToInt(sliderSound.value * 100f).ToString();
			SystemManager.ChangeSoundValue(sliderSound.value);
		}
	}

	public void OnSetCrosshairValue()
	{
		if (labelCrosshairValue != null && sliderCrosshair != null)
		{
			labelCrosshairValue.text = Mathf.RoundToInt(sliderCrosshair.value * 100f).ToString();
			SystemManager.ChangeCrosshairValue(sliderCrosshair.value);
		}
	}

	/// <summary>
	/// Static restart entry: it hides both result pages and refreshes the prop slots through the
	/// stored instance.
	/// </summary>
	public static void GameReset()
	{
		instance.PageWin.SetActive(false);
		instance.PageLose.SetActive(false);
		instance.ShowProp();
	}
}
