/*
 * Holds jump settings and jump state as serializable public fields; no behaviour is defined here,
 * so the code that reads and writes these values gives them meaning.
 */
using System;

[Serializable]
public class CharacterMotorJumping : UnityEngine.MonoBehaviour
{
	public bool isEnabled = true;


	public float baseHeight = 1.0f;


	public float extraHeight = 4.1f;


	public float perpAmount = 0.0f;


	public float steepPerpAmount = 0.5f;


	public float lastButtonDownTime = -100;

	public UnityEngine.Vector3 jumpDir = UnityEngine.Vector3.up;


	public bool jumping = false;


	public bool holdingJumpButton = false;


	public float lastStartTime = 0.0f;
}
