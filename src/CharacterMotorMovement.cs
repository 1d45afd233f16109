using System;

/// <summary>
/// Movement settings kept as public fields; a plain class so each copy of an enemy gets its own.
/// </summary>
[Serializable]
public class CharacterMotorMovement
{
	public float maxForwardSpeed = 10.0f;


	/// <summary>
	/// Set by Enemys.Slow so the speed is halved only once.
	/// </summary>
	public bool isSlow = false;
}
