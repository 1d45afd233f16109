/*
 * Draws a full-screen texture whose alpha eases toward AlphaTo; FadeIn and FadeOut reset both
 * ends.
 */
using UnityEngine;

public class Fadein : MonoBehaviour
{

	public Texture2D bg;
	public float AlphaTo = 0;
	public float alpha = 1;

	
	// Use this for initialization
	void Start ()
	{
		// When set up to fade out, starting alpha is 0.
		if (AlphaTo > 0) {
			alpha = 0;	
		}
		
	}
	
	public void FadeIn ()
	{
		AlphaTo = 0;
		alpha = 1;
	}

	public void FadeOut ()
	{
		AlphaTo = 1;
		alpha = 0;
	}
	
	void OnGUI ()
	{
		if (bg) {
			// Each OnGUI call closes 1/100 of the remaining gap, so from 0 toward 1: 0.01, then
			// about 0.0199.
			alpha += (AlphaTo - alpha) / 100;
			GUI.color = new Color (1, 1, 1, alpha);
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), bg);
		}
		
	}
}
