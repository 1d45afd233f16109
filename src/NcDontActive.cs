/*
 * Destroys its own game object as soon as it wakes, so an object carrying this component is
 * removed.
 */
using UnityEngine;

public class NcDontActive : NcEffectBehaviour
{
	//-------------------------------------------------------------------------
	void	Awake()		{ Destroy( gameObject ); }

	//-------------------------------------------------------------------------
	// Mono Functions
	//-------------------------------------------------------------------------
	void OnEnable()		{}
}
