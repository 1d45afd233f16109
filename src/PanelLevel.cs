/*
 * Runs the level-select screen: it shows the levels on map slots and the missions of the chosen
 * level. It starts from GameConst.curLevel and curLevelData, falling back to the first entries
 * when these are null. Selecting a level enlarges its item and rebuilds the mission list, and
 * selecting a mission updates the info text and reward prices. A fight writes the chosen level,
 * mission and levelNum back to GameConst before calling LevelManager.StartFight.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelLevel : PanelBasic
{
	public Transform[] levelParent;

	public Transform map;

	public UILabel labelInfo;

	public ScrollHandler sh_Level;

	public ScrollHandler sh_LevelData;

	public PriceItem priceItemCoin;

	public PriceItem priceItemMoney;

	/// <summary>
	/// Holds the level item objects from the last ShowLevel, which are used to scale the chosen
	/// one.
	/// </summary>
	private List<GameObject> tempLevel;

	private Level curLevel;

	private LevelData curLevelData;

	private LevelItem curLevelItem;

	private LevelDataItem curLevelDataItem;

	public override void DoInit()
	{
		// Endless mode is cleared each time this panel opens and set only by StartEndlessFight.
		GameConst.isEndlessGame = false;
		curLevel = GameConst.curLevel;
		curLevelData = GameConst.curLevelData;
		ShowLevelInfo();
		ShowLevel();
	}

	public override void DoReset()
	{
	}

	private void Update()
	{
		if (map != null)
		{
			// Spins the map at 100 degrees per second about its z axis, whatever the frame rate.
			map.Rotate(Vector3.forward, -100f * Time.deltaTime);
		}
	}

	private void ShowLevel()
	{
		// Slot scales are reset and old items destroyed before new ones are placed. Level j goes
		// under levelParent[j], so there must be at least as many slots as levels.
		for (int i = 0; i < levelParent.Length; i++)
		{
			levelParent[i].localScale = Vector3.one;
			foreach (Transform item in levelParent[i])
			{
				Destroy(item.gameObject);
			}
		}
		sh_Level.Clear();
		List<Level> list = DataManager.GetData().levels;
		tempLevel = new List<GameObject>();
		for (int j = 0; j < list.Count; j++)
		{
			GameObject go = sh_Level.Create();
			CreateObj.SetParent(go, levelParent[j]);
			LevelItem item = go.GetComponent<LevelItem>();
			item.Init(list[j], OnSelectLevel);
			tempLevel.Add(go);
			// With no current level the first one listed is taken; otherwise the item whose index
			// matches the current level.
			if (curLevel == null)
			{
				curLevel = list[j];
				curLevelItem = item;
			}
			else if (list[j].index == curLevel.index)
			{
				curLevelItem = item;
			}
		}
		curLevelItem.OnButtonSelect();
		curLevelItem.gameObject.GetComponent<UIToggle>().value = true;
		sh_Level.Reposition();
	}

	private void ShowLevelData(Level level)
	{
		sh_LevelData.Clear();
		List<LevelData> list = level.levelDatas;
		for (int i = 0; i < list.Count; i++)
		{
			GameObject go = sh_LevelData.Create();
			LevelDataItem item = go.GetComponent<LevelDataItem>();
			item.Init(list[i], OnSelectLevelData);
			// With no current mission the first one is taken; otherwise the entry whose levelNum
			// matches the current mission's levelNum.
			if (curLevelData == null)
			{
				curLevelData = list[i];
				curLevelDataItem = item;
			}
			else if (list[i].levelNum == curLevelData.levelNum)
			{
				curLevelDataItem = item;
			}
		}
		curLevelDataItem.OnButtonSelect();
		curLevelDataItem.gameObject.GetComponent<UIToggle>().value = true;
		sh_LevelData.Reposition();
	}

	private void ShowLevelInfo()
	{
		// With no mission chosen, the info text is emptied and both prices are set to zero.
		if (curLevelData != null)
		{
			if (labelInfo != null)
			{
				labelInfo.text = curLevelData.info;
			}
			if (priceItemCoin != null)
			{
				priceItemCoin.Init(curLevelData.coin, 0);
			}
			if (priceItemMoney != null)
			{
				priceItemMoney.Init(0, curLevelData.money);
			}
			return;
		}
		if (labelInfo != null)
		{
			labelInfo.text = string.Empty;
		}
		if (priceItemCoin != null)
		{
			priceItemCoin.Init(0, 0);
		}
		if (priceItemMoney != null)
		{
			priceItemMoney.Init(0, 0);
		}
	}

	public void OnButtonFight()
	{
		StartFight();
	}

	public void OnButtonEndlessFight()
	{
		StartEndlessFight();
	}

	private void OnSelectLevel(Level level, GameObject go)
	{
		curLevel = level;
		for (int i = 0; i < tempLevel.Count; i++)
		{
			if (tempLevel[i] == go)
			{
				// The chosen level item is drawn at 1.2 times size and every other item at normal
				// size.
				tempLevel[i].transform.localScale = Vector3.one * 1.2f;
			}
			else
			{
				tempLevel[i].transform.localScale = Vector3.one;
			}
		}
		ShowLevelData(level);
	}

	private void OnSelectLevelData(LevelData levelData)
	{
		curLevelData = levelData;
		ShowLevelInfo();
	}

	private void StartFight()
	{
		// A missing or locked mission only shows the lock message.
		if (curLevelData != null && curLevelData.isUnlock)
		{
			GameConst.curLevel = curLevel;
			GameConst.curLevelData = curLevelData;
			GameConst.LevelNum = curLevelData.levelNum;
			LevelManager.StartFight(curLevelData.levelIndex);
		}
		else
		{
			MessageManager.ShowMessage(GameConst.TEXT_LEVEL_LOCK[GameConst.LANGUAGE_TYPE]);
		}
	}

	private void StartEndlessFight()
	{
		GameConst.isEndlessGame = true;
		// The level is picked from dimension 1 and the entry from dimension 2 of LEVELDATA_NAME.
		// Random.Range with ints excludes its upper bound, and the extra -1 here means the last
		// entry, the boss mission, is never chosen. With 5 entries, levelNum falls in 0 to 3. Locks are
		// not checked.
		int levelIndex = Random.Range(0, GameConst.LEVELDATA_NAME.GetLength(1));
		int levelNum = Random.Range(0, GameConst.LEVELDATA_NAME.GetLength(2) - 1);
		GameConst.curLevel = DataManager.GetData().levels[levelIndex];
		GameConst.curLevelData = GameConst.curLevel.levelDatas[levelNum];
		GameConst.LevelNum = GameConst.curLevelData.levelNum;
		LevelManager.StartFight(levelIndex);
	}
}
