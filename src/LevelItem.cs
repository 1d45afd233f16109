/*
 * Shows one level button and reports taps with the level and this object. Init reads level without
 * a null check, so it needs a level.
 */
using UnityEngine;

public class LevelItem : MonoBehaviour
{
	public delegate void OnSelect(Level level, GameObject go);
	public UILabel labelIndex;
	public UISprite spriteIcon;
	public UISprite spriteLock;
	
	Level level;
	public OnSelect onSelect;
	
	public void Init(Level level, OnSelect os)
	{
		this.level = level;
		
		this.onSelect = os;
		
		// The label is one-based, so index 0 shows 1, while the sprite name keeps the raw index,
		// e.g. level0.
		if(labelIndex != null) { labelIndex.text = (level.index + 1).ToString(); }
		if(spriteIcon != null) { spriteIcon.spriteName = "level" + level.index; }
		if(spriteLock != null) { spriteLock.gameObject.SetActive(!level.isUnlock); }
	}
	
	public void OnButtonSelect()
	{
		if(onSelect != null)
		{
			onSelect(level, this.gameObject);
		}
	}
}
