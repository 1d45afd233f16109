/*
 * Plays an optional copter clip, turns the aid camera off after cameraLifeTime seconds, and on
 * OnAidFinish runs the stored callback, then destroys its object.
 */
using UnityEngine;
using System.Collections;

public class AidHandler : MonoBehaviour 
{
	public delegate void OnFinish();
	public Camera aidCamera;
	public float cameraLifeTime;
	public AudioClip audioCopter;
	public OnFinish onFinish;
	
	public void Init(OnFinish of)
	{
		onFinish = of;
		if(audioCopter != null) 
		{
			// Added first so the audio shortcut on the next line finds a source.
			gameObject.AddComponent<AudioSource>();
			audio.PlayOneShot(audioCopter);
		}
		if(aidCamera != null) 
		{
			StartCoroutine(Stop());
		}
	}
	
	IEnumerator Stop()
	{
		yield return new WaitForSeconds(cameraLifeTime);
		aidCamera.enabled = false;
	}
	
	public void OnAidFinish()
	{
		if(onFinish != null)
		{
			onFinish();
		}
		//To save resources
		Destroy(gameObject);
	}
}
