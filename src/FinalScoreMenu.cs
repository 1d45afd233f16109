/*
 * Draws a game-over screen every GUI pass with Unity's immediate-mode GUI. It shows a box, the
 * score held by a GameManager when one was found at Start, two buttons and a footer credit. Both
 * buttons play a click sound, destroy any GameManager still alive and then load another scene.
 */
using UnityEngine;

public class FinalScoreMenu : MonoBehaviour
{
	public GUISkin skin;
	public Texture2D logoGame;
	GameManager gameManager;
	public AudioClip menuSound;

	void Start()
	{
		// FindObjectOfType returns null when no GameManager is active, so gameManager stays null
		// and the score lines below are skipped.
		if (FindObjectOfType(typeof(GameManager)))
		{
			gameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		}
	}

	void OnGUI()
	{
		Screen.lockCursor = false;
		if (skin)
		{
			GUI.skin = skin;
		}

		// Alignment and font sizes are written into the shared skin's label style, so they stay in
		// effect for any later GUI code that uses the same skin.
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;

		// The box runs from 120 above to 100 below the screen's middle; on a 1080-pixel-high
		// screen that is y 420 to 640.
		GUI.Box(new Rect(0, (Screen.height / 2) - 120, Screen.width, 220),"GAME OVER");

		if(gameManager)
		{
			GUI.skin.label.fontSize = 50;
			GUI.Label(new Rect((Screen.width / 2) - 250, (Screen.height / 2) - 65, 500, 80),gameManager.Score.ToString());
			GUI.skin.label.fontSize = 22;
			GUI.Label(new Rect((Screen.width / 2) - 250, (Screen.height / 2) + 10, 500, 50),"SCORE");
		}
		GUI.skin.label.fontSize = 25;
		if (GUI.Button(new Rect(Screen.width / 2 - 150, (Screen.height / 2) + 120, 300, 40),"TRY AGAIN"))
		{
			AudioSource.PlayClipAtPoint(menuSound,Vector3.zero);
			if (FindObjectOfType(typeof(GameManager)))
			{
				// GameManager survives scene loads, so it is removed here. Otherwise it would
				// carry into the next scene.
				Destroy((FindObjectOfType(typeof(GameManager)) as GameManager).gameObject);
			}
			Application.LoadLevel("Demo");
		}
		// This does the same teardown as TRY AGAIN but returns to the main menu scene.
		if (GUI.Button(new Rect(Screen.width / 2 - 150, (Screen.height / 2) + 170, 300, 40),"MAIN MENU"))
		{
			AudioSource.PlayClipAtPoint(menuSound,Vector3.zero);
			if (FindObjectOfType(typeof(GameManager)))
			{
				Destroy((FindObjectOfType(typeof(GameManager)) as GameManager).gameObject);
			}
			Application.LoadLevel("Mainmenu");
		}

		GUI.skin.label.fontSize = 14;
		GUI.Label(new Rect((Screen.width / 2) - 250, (Screen.height) - 55, 500, 50),"Insect The Alien Shooter Starter Kit \n By Alex Morgan. www.devteam.example");
	}
}
