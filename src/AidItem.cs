/*
 * Displays one aid in a list row and forwards its select, buy and equip buttons to the owner. Init
 * stores the aid and the callbacks and fills whichever views are assigned. A null aid, or no aid
 * at Awake, blanks them all through Reset. Each button passes the stored aid, which may be null,
 * to its callback when one is set.
 */
using UnityEngine;

public class AidItem : MonoBehaviour
{
	public delegate void OnBuy(Aid aid);
	public delegate void OnEquip(Aid aid);
	public delegate void OnSelect(Aid aid);

	public UILabel labelName;
	public UILabel labelInfo;
	public UILabel labelCount;
	public UILabel labelUseCount;
	public UILabel labelEquip;
	public UISprite spriteIcon;
	public PriceItem priceItem;

	public Aid aid;
	
	OnBuy onBuy;
	OnEquip onEquip;
	OnSelect onSelect;

	void Awake()
	{
		if(aid == null)
		{
			Reset();
		}
	}

	public void Init(Aid aid, OnSelect os, OnBuy ob, OnEquip oe)
	{
		this.aid = aid;
		
		onSelect = os;
		onBuy = ob;
		onEquip = oe;

		if(aid != null)
		{
			if(labelName != null) { labelName.text = aid.name; }
			if(labelInfo != null) { labelInfo.text = aid.info; }
			if(labelCount != null) { labelCount.text = "[1fd20a]" + GameConst.TEXT_PROPITEM_COUNT[GameConst.LANGUAGE_TYPE] + aid.count; }
			// The count is shown twice: after localized text in labelCount, and bare here.
			if(labelUseCount != null) { labelUseCount.text = aid.count.ToString(); }
			if(labelEquip != null) 
			{ 
				// The equip text follows isUse only when Init runs, so call Init again after it
				// changes.
				if(aid.isUse) 
				{
					labelEquip.text = "[1fd20a]" + GameConst.TEXT_PROPITEM_EQUIP[GameConst.LANGUAGE_TYPE]; 
				}
				else
				{
					labelEquip.text = GameConst.TEXT_PROPITEM_UNEQUIP[GameConst.LANGUAGE_TYPE]; 
				}
			}
			// The icon name is aid plus the type number, e.g. type 1 gives aid1.
			if(spriteIcon != null) { spriteIcon.spriteName = "aid" + (int)aid.aidType; }
			if(priceItem != null) { priceItem.Init(0, aid.price); }
		}
		else
		{
			Reset();
		}
	}

	void Reset()
	{
		if(labelName != null) { labelName.text = string.Empty; }
		if(labelInfo != null) { labelInfo.text = string.Empty; }
		if(labelCount != null) { labelCount.text = string.Empty; }
		if(labelUseCount != null) { labelUseCount.text = string.Empty; }
		if(labelEquip != null) { labelEquip.text = string.Empty; }
		if(spriteIcon != null) { spriteIcon.spriteName = string.Empty; }
		if(priceItem != null) { priceItem.Init(0, 0); }
	}
	
	public void OnButtonSelect()
	{
		if(onSelect != null)
		{
			onSelect(aid);
		}
	}
	
	public void OnButtonBuy()
	{
		if(onBuy != null)
		{
			onBuy(aid);
		}
	}
	
	public void OnButtonEquip()
	{
		if(onEquip != null)
		{
			onEquip(aid);
		}
	}
}
