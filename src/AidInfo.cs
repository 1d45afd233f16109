/*
 * Fills and returns one reused Aid with the inspector type and price, plus a name and info looked
 * up by language and aid type.
 */
using UnityEngine;

public class AidInfo : MonoBehaviour
{
	public AidType aidType;
	public string aidName;
	public string info;
	public int price;
	
	Aid aid = new Aid();
	
	public Aid Info2Aid()
	{
		aid.aidType = aidType;
		
		aid.name = GameConst.TEXT_AID_NAME[GameConst.LANGUAGE_TYPE, (int)aidType];
		aid.info = GameConst.TEXT_AID_INFO[GameConst.LANGUAGE_TYPE, (int)aidType];
		
		aid.price = price;
		return aid;
	}
}
