using UnityEngine;

/// <summary>
/// The player's view. Stun kicks it upward; the kick then settles back over a few frames.
/// </summary>
public class MouseLooking : MonoBehaviour
{
	// Degrees of kick per stun point, and the share of the kick undone per second.
	public float stunScale = 0.2f;
	public float settleSpeed = 5;
	float stunAngle;

	public void Stun (float amount)
	{
		float kick = amount * stunScale;
		transform.Rotate (-kick, 0, 0);
		stunAngle += kick;
	}

	void Update ()
	{
		if (stunAngle == 0) return;
		// Turns about the same axis only, so the view ends exactly where it was.
		float back = stunAngle * Mathf.Min (1, Time.deltaTime * settleSpeed);
		if (stunAngle - back < 0.01f) back = stunAngle;
		transform.Rotate (back, 0, 0);
		stunAngle -= back;
	}
}
