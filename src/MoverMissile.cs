using UnityEngine;

/// <summary>
/// Flies forward, speeding up to SpeedMax, and turns toward target while it has one.
/// </summary>
public class MoverMissile : MonoBehaviour
{
	public GameObject target;
	public float Damping = 3;
	public float Speed = 80;
	public float SpeedMax = 80;
	public float SpeedMult = 1;
	public float LifeTime = 5;

	void Start ()
	{
		Destroy (gameObject, LifeTime);
	}

	void Update ()
	{
		if (target) {
			// Turns a fraction of the way each frame, so the flight curves onto the target.
			Quaternion rotation = Quaternion.LookRotation (target.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * Damping);
		}
		if (Speed < SpeedMax) {
			Speed += SpeedMult;
		}
		if (rigidbody) {
			rigidbody.velocity = transform.forward * Speed;
		} else {
			transform.position += transform.forward * Speed * Time.deltaTime;
		}
	}
}
