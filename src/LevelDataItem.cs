/*
 * Shows one level entry with its name, an icon and a lock overlay, and reports taps with the
 * stored data through an optional callback.
 */
using UnityEngine;

public class LevelDataItem : MonoBehaviour
{
	public delegate void OnSelect(LevelData levelData);
	public UILabel labelName;
	public UISprite spriteIcon;
	public UISprite spriteLock;
	
	LevelData levelData;
	public OnSelect onSelect;
	
	public void Init(LevelData levelData, OnSelect os = null)
	{
		this.levelData = levelData;
		this.onSelect = os;
		
		if(levelData != null)
		{
			if(labelName != null) 
			{ 
				labelName.text = levelData.name;
			}
		}

		if(spriteIcon != null && levelData != null) 
		{
			// The boss level uses the levelBoss sprite set and the others use levelMap, both
			// suffixed by levelIndex, e.g. index 2 gives levelMap2.
			if(levelData.levelNum == GameConst.BossLevel)
			{
				spriteIcon.spriteName = "levelBoss" + levelData.levelIndex;
			}
			else
			{
				spriteIcon.spriteName = "levelMap" + levelData.levelIndex;
			}
		}
		if(spriteLock != null && levelData != null) { spriteLock.gameObject.SetActive(!levelData.isUnlock); }
	}
	
	public void OnButtonSelect()
	{
		if(onSelect != null)
		{
			onSelect(levelData);
		}
	}
	
}
