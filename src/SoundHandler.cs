/*
 * Plays a random attack clip, the hit clip for Stun, or the died clip, adding an AudioSource with
 * playOnAwake off on first use.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour 
{
	public AudioClip[] attack;
	public AudioClip hit;
	public AudioClip died;
	
	public void Play(SoundType type)
	{
		if(audio == null) 
		{
			gameObject.AddComponent<AudioSource>().playOnAwake = false;
		}
		switch(type)
		{
		case SoundType.Attack:
			if(attack.Length > 0)
			{
				// Random.Range with int bounds excludes the max, so the index always stays in
				// range.
				audio.PlayOneShot(attack[Random.Range(0, attack.Length)]);
			}
			break;
		case SoundType.Stun:
			if(hit != null) 
			{
				audio.PlayOneShot(hit);
			}
			break;
		case SoundType.Died:
			if(died != null) 
			{
				audio.PlayOneShot(died);
			}
			break;
		}
	}
}
