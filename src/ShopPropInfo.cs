/*
 * Builds a shop item record from the inspector prices, counts and index, a localized name and info
 * chosen by the index argument, and fixed name constants for the currencies, props and aids. Every
 * call refills and returns the same ShopProp instance.
 */
using UnityEngine;

public class ShopPropInfo : MonoBehaviour
{
	const string coinName = "coinBox";
	const string moneyName = "moneyBox";
	const string bloodName = "prop0";
	const string rebirthName = "prop1";
	const string damageMultName = "prop2";
	const string machineGunName = "aid0";
	const string missileName = "aid1";
	
	public string propName;
	public string propInfo;
	public int propIndex;
	
	public int propCoinPrice;
	public int propMoneyPrice;
	
	public int coinCount;
	public int moneyCount;
	
	/// <summary>
	/// Inspector-only separator strings that Info2ShopProp does not read.
	/// </summary>
	public string space0 = "-----info-----";
	public string space1 = "-----price-----";
	public string space2 = "-----count-----";
	
	ShopProp shopProp = new ShopProp();
	
	public ShopProp Info2ShopProp(int index)
	{
		// The text comes from the index argument, not propIndex, so callers must pass the matching
		// row of the text tables.
		shopProp.name = GameConst.TEXT_SHOPPROP_NAME[GameConst.LANGUAGE_TYPE, index];
		shopProp.info = GameConst.TEXT_SHOPPROP_INFO[GameConst.LANGUAGE_TYPE, index];
		
		shopProp.propIndex = propIndex;
		
		shopProp.coinPrice = propCoinPrice;
		shopProp.moneyPrice = propMoneyPrice;
		
		shopProp.coinCount = coinCount;
		shopProp.moneyCount = moneyCount;
		
		shopProp.coinName = coinName;
		shopProp.moneyName = moneyName;
		
		shopProp.bloodName = bloodName;
		shopProp.rebirthName = rebirthName;
		shopProp.damageMultName = damageMultName;
		
		shopProp.machineGunName = machineGunName;
		shopProp.missileName = missileName;
		
		return shopProp;
	}
}
