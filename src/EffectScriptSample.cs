using UnityEngine;

/// <summary>
/// Every message handler is empty, so this component has no behaviour.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
	//-------------------------------------------------------------------------
	// Mono Functions
	//-------------------------------------------------------------------------
	void	Awake()		{}

	// Use this for initialization
	void	Start ()
	{
	}

	// Update is called once per frame
	void	Update ()
	{
	}

	void	FixedUpdate ()
	{
	}


	public void LateUpdate()
	{
	}

	void	OnDrawGizmos ()
	{
	}
}
