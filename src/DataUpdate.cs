/*
 * Copies DataManager's coin and money totals into whichever labels are assigned, every frame.
 */
using UnityEngine;

public class DataUpdate : MonoBehaviour {

	public UILabel labelCoin;
	public UILabel labelMoney;

	void Update () {
		if(labelCoin != null)
		{
			labelCoin.text = DataManager.GetData().coin.ToString();
		}
		if(labelMoney != null)
		{
			labelMoney.text = DataManager.GetData().money.ToString();
		}
	}

}
