// Stand-in for the payment SDK: takes a payment request, writes it to the log and answers every
// payment unpaid. No billing happens.
using UnityEngine;

public class RaldabexPayObserver
{
	public delegate void PayResult(int payCode, bool isSuccess);

	public static RaldabexPayObserver instance = new RaldabexPayObserver();

	/// <summary>Only a test's own call may set this (it makes payments answer paid); nothing else sets it.</summary>
	public static bool AnswerPaidForTests;

	public void Pay(int payCode, PayResult callback)
	{
		bool paid = AnswerPaidForTests;
		Debug.Log("pay: request " + payCode + ", answered " + (paid ? "paid" : "unpaid"));
		if (callback != null) callback(payCode, paid);
	}
}
