/*
 * Fills and returns one reused Prop with the inspector type and price, plus a name and info looked
 * up by language and prop type.
 */
using UnityEngine;

public class PropInfo : MonoBehaviour
{
	public PropType propType;
	public string aidName;
	public string info;
	public int price;
	
	Prop prop = new Prop();
	
	public Prop Info2Prop()
	{
		prop.propType = propType;
		
		prop.name = GameConst.TEXT_PROP_NAME[GameConst.LANGUAGE_TYPE, (int)propType];
		prop.info = GameConst.TEXT_PROP_INFO[GameConst.LANGUAGE_TYPE, (int)propType];
		
		prop.price = price;
		return prop;
	}
}
