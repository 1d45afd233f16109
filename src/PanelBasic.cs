/*
 * Base for menu panels. Init activates the object and then runs DoInit. Reset deactivates it and
 * then runs DoReset.
 */
using UnityEngine;

public abstract class PanelBasic : MonoBehaviour
{
	public abstract void DoInit();

	public abstract void DoReset();

	public void Init()
	{
		gameObject.SetActive(true);
		DoInit();
	}

	public void Reset()
	{
		gameObject.SetActive(false);
		DoReset();
	}
}
