/*
 * Passes effect speed changes on to a second object that is linked when the component is created.
 * Create adds the component to a parent object and stores the link. After that, any runtime speed
 * change that reaches this component is applied to the linked object as well.
 */
using UnityEngine;
using System;


/////////////////////////////////////////////////////////////////////////////////
// Helper Behaviour Object (behaviour object that does not exist in a prefab) 
/////////////////////////////////////////////////////////////////////////////////

public class NcDetachObject : NcEffectBehaviour
{
	//========================================================================================================
	// Fields
	//========================================================================================================
	public GameObject m_LinkGameObject = null;


	//========================================================================================================
	// Methods
	//========================================================================================================
	public static void Create( GameObject parentObj, GameObject linkObject )
	{
		NcDetachObject kComp = parentObj.AddComponent<NcDetachObject>();
		kComp.m_LinkGameObject = linkObject;
	}
	
	public override void OnUpdateEffectSpeed( float fSpeedRate, bool bRuntime )
	{
		// Speed changes that are not made at runtime are ignored, so the linked object is only
		// adjusted while effects run.
		if( bRuntime == true )
		{
			NcEffectBehaviour.AdjustSpeedRuntime( m_LinkGameObject, fSpeedRate );
		}
	}
}
