/*
 * Holds sliding settings as serializable public fields, with no behaviour of its own.
 */
using System;

[Serializable]
public class CharacterMotorSliding : UnityEngine.MonoBehaviour
{
	public bool isEnabled = true;


	public float slidingSpeed = 15;


	public float sidewaysControl = 1.0f;


	public float speedControl = 0.4f;
}
