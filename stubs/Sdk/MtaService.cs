// Stand-in for the analytics SDK: each call writes what it was given to the log; no network.
using UnityEngine;

public static class MtaService
{
	public static void SetDebugEnable(bool enable)
	{
		Debug.Log("mta: SetDebugEnable " + enable);
	}

	public static void SetInstallChannel(string channel)
	{
		Debug.Log("mta: SetInstallChannel " + channel);
	}

	public static void StartStatServiceWithAppKey(string appKey)
	{
		Debug.Log("mta: StartStatServiceWithAppKey " + appKey);
	}
}
