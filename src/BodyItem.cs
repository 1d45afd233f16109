/*
 * Shows a body stat's name, value and next-upgrade value. Init fills the assigned labels, and a
 * null body, or none set at Awake, blanks them.
 */
using UnityEngine;

public class BodyItem : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelValue;
	public UILabel labelNextValue;

	Body body;

	void Awake()
	{
		if(body == null)
		{
			Reset();
		}
	}

	public void Init(Body body)
	{
		this.body = body;

		if(body != null)
		{
			if(labelName != null) { labelName.text = body.name; }
			if(labelValue != null) { labelValue.text = body.value.ToString(); }
			if(labelNextValue != null) 
			{ 
				// HP adds the table entry for level + 1 (level 0 adds HP_UPGRADE_VALUE[1]), and
				// other types add a fixed amount. The preview is blank once level reaches the
				// price table length.
				if(body.bodyType == BodyType.HP)
				{
					if(body.level < GameConst.BODY_UPGRADE_PRICE.Length)
					{
						labelNextValue.text = "-->  " + (body.value + GameConst.HP_UPGRADE_VALUE[body.level + 1]);
					}
					else
					{
						labelNextValue.text = string.Empty;
					}
				}
				else
				{
					if(body.level < GameConst.BODY_UPGRADE_PRICE.Length)
					{
						labelNextValue.text = "-->  " + (body.value + GameConst.AMMOCOUNT_UPGRADE_VALUE);
					}
					else
					{
						labelNextValue.text = string.Empty;
					}
				}
			}
		}
		else
		{
			Reset();
		}
	}

	void Reset()
	{
		if(labelName != null) { labelName.text = string.Empty; }
		if(labelValue != null) { labelValue.text = string.Empty; }
		if(labelNextValue != null) { labelNextValue.text = string.Empty; }
	}
}
