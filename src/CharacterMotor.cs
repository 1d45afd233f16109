using UnityEngine;

/// <summary>
/// Moves its object along inputMoveDirection at movement.maxForwardSpeed units per second.
/// </summary>
public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection = Vector3.zero;
	public CharacterMotorMovement movement = new CharacterMotorMovement();

	void Update ()
	{
		transform.position += inputMoveDirection * movement.maxForwardSpeed * Time.deltaTime;
	}
}
