/*
 * Draws the main menu every GUI pass with immediate-mode GUI: a start button that loads the Demo
 * scene, a button that opens a website in the browser, the logo and a footer credit.
 */
using UnityEngine;

public class MenuUI : MonoBehaviour
{
    public GUISkin skin;
    public Texture2D logoGame;
    public AudioClip menuSound;

    void OnGUI()
    {
        // The cursor is unlocked on every pass, so the pointer can reach the buttons after a game
        // scene has locked it.
        Screen.lockCursor = false;
        if (skin)
        {
            GUI.skin = skin;
        }

        GUI.skin.label.fontSize = 25;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		
        // GUI.Button returns true only on the event that completes a click, so each click loads
        // the scene once.
        if (GUI.Button(new Rect(Screen.width / 2 - 150, (Screen.height / 2) + 100, 300, 40), "START GAME"))
        {
            AudioSource.PlayClipAtPoint(menuSound, Vector3.zero);
            Application.LoadLevel("Demo");
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 150, (Screen.height / 2) + 150, 300, 40), "WEBSITE"))
        {
            AudioSource.PlayClipAtPoint(menuSound, Vector3.zero);
            Application.OpenURL("http://www.devteam.example/");
        }

        // The 924-wide logo is centred by starting 462 pixels left of the screen's middle.
        GUI.DrawTexture(new Rect((Screen.width / 2) - 462, (Screen.height / 2) - 200, 924, 250), logoGame);

        GUI.skin.label.fontSize = 14;
        GUI.Label(new Rect((Screen.width / 2) - 250, (Screen.height) - 55, 500, 50),
            "Insect The Alien Shooter Starter Kit \n By Alex Morgan. www.devteam.example");
    }
}
