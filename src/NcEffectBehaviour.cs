using UnityEngine;

/// <summary>
/// Base of the effect scripts. Speed changes reach them through OnUpdateEffectSpeed.
/// </summary>
public class NcEffectBehaviour : MonoBehaviour
{
	public virtual void OnUpdateEffectSpeed (float fSpeedRate, bool bRuntime)
	{
	}

	/// <summary>
	/// Hands fSpeedRate to every effect on target and under it, active or not.
	/// </summary>
	public static void AdjustSpeedRuntime (GameObject target, float fSpeedRate)
	{
		if (target == null) return;
		NcEffectBehaviour[] effects = target.GetComponentsInChildren<NcEffectBehaviour> (true);
		foreach (NcEffectBehaviour effect in effects) {
			effect.OnUpdateEffectSpeed (fSpeedRate, true);
		}
	}
}
