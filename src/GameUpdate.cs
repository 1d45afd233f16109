/*
 * Keeps this object alive across scene loads from Awake onward.
 */
using UnityEngine;

public class GameUpdate : MonoBehaviour
{
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);	
	}
}
