/*
 * Stores a callback and runs it at most once when OnPlayFinish fires.
 */
using UnityEngine;

public class SoldierDied : MonoBehaviour
{
	public delegate void OnFinish();
	OnFinish onFinish;

	public void Init(OnFinish of)
	{
		onFinish = of;
	}

	public void OnPlayFinish()
	{
		if(onFinish != null) 
		{
			onFinish();
			onFinish = null;
		}
	}
}
